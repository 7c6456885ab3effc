/*
 * Groups files into broad categories; Unknown is first, so it is zero and the default for an unset
 * value.
 */
namespace garnotro.Data
{
    public enum FileTypeCategory
    {
        Unknown,
        Pdf,
        Text,
        Web,
        Spreadsheet,
        Audio,
        Video,
        CameraRaw,
        Image,
        Archive,
        Source,
        Email,
        MsProject,
        Presentation,
        Visio,
        Custom
    }
}
