/*
 * Lists the formats the audio/video converter offers, each pairing a display name and a target
 * FileType with the ffmpeg option string that produces it. Both lists are built once and exposed
 * read-only. ToString returns the name, which is what a ComboBox holding these objects displays.
 */
using System.Collections.Generic;

namespace garnotro.Data
{
    /// <summary>
    /// A target format of the audio/video converter: its file type and the ffmpeg options that produce it.
    /// </summary>
    public class AVConvertOption
    {
        /// <summary>
        /// Every audio entry starts with -vn, which tells ffmpeg to drop any video stream, so only
        /// audio is written even from a video input.
        /// </summary>
        public static readonly IReadOnlyList<AVConvertOption> AudioOptions = new[]
        {
            new AVConvertOption("MP3", FileType.mp3, "-vn -c:a libmp3lame -q:a 2"),
            new AVConvertOption("WAV", FileType.wav, "-vn -c:a pcm_s16le"),
            new AVConvertOption("FLAC", FileType.flac, "-vn -c:a flac"),
            new AVConvertOption("OGG (Vorbis)", FileType.ogg, "-vn -c:a libvorbis -q:a 5"),
            new AVConvertOption("M4A (AAC)", FileType.m4a, "-vn -c:a aac -b:a 192k"),
        };

        /// <summary>
        /// The last entry reuses the audio MP3 options. Its TargetFileType has the Audio category,
        /// so a conversion to it gets the audio title.
        /// </summary>
        public static readonly IReadOnlyList<AVConvertOption> VideoOptions = new[]
        {
            new AVConvertOption("MP4 (H.264/AAC)", FileType.mp4, "-c:v libx264 -crf 23 -pix_fmt yuv420p -c:a aac -b:a 160k"),
            new AVConvertOption("AVI (MPEG-4/MP3)", FileType.avi, "-c:v mpeg4 -q:v 4 -c:a libmp3lame -q:a 4"),
            new AVConvertOption("MKV (H.264/AAC)", FileType.mkv, "-c:v libx264 -crf 23 -c:a aac -b:a 160k"),
            new AVConvertOption("MOV (H.264/AAC)", FileType.mov, "-c:v libx264 -crf 23 -pix_fmt yuv420p -c:a aac -b:a 160k"),
            new AVConvertOption("WebM (VP8/Vorbis)", FileType.webm, "-c:v libvpx -b:v 1M -c:a libvorbis"),
            new AVConvertOption("MP3 (audio only)", FileType.mp3, "-vn -c:a libmp3lame -q:a 2"),
        };

        public AVConvertOption(string name, FileType targetFileType, string ffmpegOptions)
        {
            Name = name;
            TargetFileType = targetFileType;
            FfmpegOptions = ffmpegOptions;
        }

        public string Name { get; }
        public FileType TargetFileType { get; }
        public string FfmpegOptions { get; }

        public override string ToString() => Name;
    }
}
