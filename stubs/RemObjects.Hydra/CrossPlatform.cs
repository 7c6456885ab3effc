// Stand-in for the RemObjects Hydra plug-in interfaces (RemObjects.Hydra.CrossPlatform): a visual plug-in
// here is a managed WinForms Control that implements IHYCrossPlatformVisualPlugin.

namespace RemObjects.Hydra
{
    /// <summary>
    /// What a HostPanel hosts.
    /// </summary>
    public interface IBasePlugin
    {
    }
}

namespace RemObjects.Hydra.CrossPlatform
{
    /// <summary>
    /// Marker of every interface passed between host and module.
    /// </summary>
    public interface IHYCrossPlatformInterface
    {
    }

    /// <summary>
    /// A plug-in class a module exports; ModuleManager.CreateInstance makes these.
    /// </summary>
    public interface IHYCrossPlatformPlugin : IHYCrossPlatformInterface, IBasePlugin
    {
    }

    /// <summary>
    /// A plug-in with a user interface: the class must be a System.Windows.Forms.Control.
    /// </summary>
    public interface IHYCrossPlatformVisualPlugin : IHYCrossPlatformPlugin
    {
    }
}
