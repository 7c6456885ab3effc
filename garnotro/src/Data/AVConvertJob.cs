namespace garnotro.Data
{
    /// <summary>
    /// One conversion: the option to apply, the source file and the file to write.
    /// </summary>
    public class AVConvertJob
    {
        public AVConvertJob(AVConvertOption option, string inputPath, string outputPath)
        {
            Option = option;
            InputPath = inputPath;
            OutputPath = outputPath;
        }

        public AVConvertOption Option { get; }
        public string InputPath { get; }
        public string OutputPath { get; }
    }
}
