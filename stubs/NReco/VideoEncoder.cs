// Stand-in for the VideoEncoder library (Encoder, VideoFile): reads a video's details from the report
// of `ffmpeg -i`. FFmpegPath is used when that file exists; otherwise Debian's ffmpeg (see FFMpeg.cs).
using System;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using NReco.VideoConverter;

namespace VideoEncoder
{
    public class VideoFile
    {
        public VideoFile(string path)
        {
            Path = path;
        }

        public string Path { get; private set; }
        public int Width { get; set; }
        public int Height { get; set; }
        /// <summary>kb/s</summary>
        public double VideoBitRate { get; set; }
    }

    public class Encoder
    {
        public string FFmpegPath { get; set; }

        public void GetVideoInfo(VideoFile input)
        {
            if (!File.Exists(input.Path))
                throw new FileNotFoundException("Input file does not exist", input.Path);
            string tool = !string.IsNullOrEmpty(FFmpegPath) && File.Exists(FFmpegPath) ? FFmpegPath : FFMpegConverter.ToolPath;
            string info = FFMpegConverter.Run(tool, "-nostdin -hide_banner -i \"" + input.Path + "\"", false);
            Match video = Regex.Match(info, @"Stream #[^\n]*Video:[^\n]*?\s(\d{2,5})x(\d{2,5})[^\n]*");
            if (!video.Success)
                throw new InvalidDataException("No video stream found in " + input.Path);
            input.Width = int.Parse(video.Groups[1].Value);
            input.Height = int.Parse(video.Groups[2].Value);
            Match rate = Regex.Match(video.Value, @"(\d+) kb/s");
            if (!rate.Success) rate = Regex.Match(info, @"bitrate: (\d+) kb/s");
            input.VideoBitRate = rate.Success ? double.Parse(rate.Groups[1].Value, CultureInfo.InvariantCulture) : 0;
        }
    }
}
