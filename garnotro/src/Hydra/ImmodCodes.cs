namespace garnotro.Hydra
{
    /// <summary>
    /// Codes of IImmod.SetResampleFilter: the filter used to draw a zoomed image.
    /// </summary>
    public enum ResampleFilter
    {
        downSample, Bicubic
    }

    /// <summary>
    /// Codes of IImmod.SetMouseWheelMode. AttachToDocViewer: the wheel scrolls the image.
    /// </summary>
    public enum MouseWheelMode
    {
        AttachToDocViewer
    }

    /// <summary>
    /// Results of IImmod.ShowSaveAsDialog.
    /// </summary>
    public enum SaveResult
    {
        Saved, Cancelled, Failed
    }
}
