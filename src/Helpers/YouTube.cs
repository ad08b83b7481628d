/*
 * Uploads a saved clip through the YouTube GData API under the user's own account and always
 * answers with a sentence for the user rather than throwing. That sentence is a prompt when a
 * field is missing, the new video's watch page on success, or the error text on failure.
 */
using System;
using System.IO;
using Google.GData.Client;
using Google.GData.YouTube;

namespace EvreNo.Helpers
{
    /// <summary>
    /// Uploads a saved clip to YouTube and tells the user how it went.
    /// </summary>
    class YouTube
    {
        private string _developerKey;

        public YouTube(string developerKey)
        {
            _developerKey = developerKey;
        }

        public string CheckandUpload(string title, string description, string keywords, string userName, string password, bool isPrivate, string fileName)
        {
            if (string.IsNullOrEmpty(userName)) return "Please enter your YouTube user name.";
            if (string.IsNullOrEmpty(password)) return "Please enter your YouTube password.";
            if (!File.Exists(fileName)) return "The saved video " + fileName + " could not be found.";

            try
            {
                YouTubeRequest request = new YouTubeRequest(new YouTubeRequestSettings("Privizo Intuition", _developerKey, userName, password));
                Video video = new Video();
                video.Title = title;
                video.Description = description;
                video.Keywords = keywords;
                video.Private = isPrivate;
                // The clip is always sent as WMV, whatever the file's extension.
                video.MediaSource = new MediaFileSource(fileName, "video/x-ms-wmv");
                Video created = request.Upload(video);
                return "Your video has been uploaded: " + created.WatchPage;
            }
            catch (Exception ex)
            {
                // Any exception, from sign-in to transfer, is logged and turned into the returned
                // message, so callers get a string rather than an exception.
                Log.Write("YouTube upload failed " + ex.Message);
                return "The upload failed: " + ex.Message;
            }
        }
    }
}
