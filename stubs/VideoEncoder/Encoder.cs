// Stand-in for the VideoEncoder library: runs ffmpeg on a video file with the given parameters.
using System.Diagnostics;
using System.IO;

namespace VideoEncoder
{
    public class VideoFile
    {
        public VideoFile(string path)
        {
            Path = path;
        }

        public string Path { get; private set; }
    }

    public class EncodedVideo
    {
        public bool Success { get; set; }

        public string EncodingLog { get; set; }
    }

    public static class QuickVideoEncodingCommands
    {
        // Best-quality WMV at the source's size (no scaling).
        public const string WMVExtremeHighQualityKeepOriginalSize = "-c:v wmv2 -q:v 1 -c:a wmav2 -b:a 192k";
    }

    public class Encoder
    {
        public string FFmpegPath { get; set; }

        /// <summary>
        /// getVideoThumbnail is ignored here; no thumbnail is made, whatever its value.
        /// </summary>
        public EncodedVideo EncodeVideo(VideoFile input, string parameters, string outputFile, bool getVideoThumbnail)
        {
            EncodedVideo result = new EncodedVideo();
            ProcessStartInfo info = new ProcessStartInfo(FFmpegPath, "-y -i \"" + input.Path + "\" " + parameters + " \"" + outputFile + "\"");
            info.UseShellExecute = false;
            info.CreateNoWindow = true;
            info.RedirectStandardError = true;
            try
            {
                using (Process ffmpeg = Process.Start(info))
                {
                    result.EncodingLog = ffmpeg.StandardError.ReadToEnd();
                    ffmpeg.WaitForExit();
                    result.Success = ffmpeg.ExitCode == 0 && File.Exists(outputFile);
                }
            }
            catch (System.Exception ex)
            {
                result.EncodingLog = ex.Message;
            }
            return result;
        }
    }
}
