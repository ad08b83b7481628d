// Stand-in for the Google GData YouTube API. The old upload service and its sign-in can't be had:
// an upload checks that the user, password and file are given and copies the clip into the local
// folder YouTube under the temp folder, which stands for the channel; the watch page is that copy.
using System;
using System.IO;
using Google.GData.Client;

namespace Google.GData.Client
{
    public class GDataRequestException : Exception
    {
        public GDataRequestException(string message) : base(message)
        {
        }
    }

    public class MediaFileSource
    {
        public MediaFileSource(string fileName, string contentType)
        {
            FileName = fileName;
            ContentType = contentType;
        }

        public string FileName { get; private set; }

        public string ContentType { get; private set; }
    }
}

namespace Google.GData.YouTube
{
    public class YouTubeRequestSettings
    {
        public YouTubeRequestSettings(string applicationName, string developerKey, string userName, string password)
        {
            ApplicationName = applicationName;
            DeveloperKey = developerKey;
            UserName = userName;
            Password = password;
        }

        public string ApplicationName { get; private set; }

        public string DeveloperKey { get; private set; }

        public string UserName { get; private set; }

        public string Password { get; private set; }
    }

    public class Video
    {
        public string Title { get; set; }

        public string Description { get; set; }

        public string Keywords { get; set; }

        public bool Private { get; set; }

        public MediaFileSource MediaSource { get; set; }

        public string VideoId { get; set; }

        public Uri WatchPage { get; set; }
    }

    public class YouTubeRequest
    {
        private readonly YouTubeRequestSettings _settings;

        public YouTubeRequest(YouTubeRequestSettings settings)
        {
            _settings = settings;
        }

        public Video Upload(Video video)
        {
            // Any non-empty user name and password pass, unlike the real service, which signs in
            // with them. The application name and developer key are never read.
            if (string.IsNullOrEmpty(_settings.UserName) || string.IsNullOrEmpty(_settings.Password))
                throw new GDataRequestException("Invalid credentials");
            if (video.MediaSource == null || !File.Exists(video.MediaSource.FileName))
                throw new GDataRequestException("No media to upload");
            Video created = new Video { Title = video.Title, Description = video.Description, Keywords = video.Keywords, Private = video.Private, MediaSource = video.MediaSource };
            // The id is 11 characters long, like a YouTube id, but here it is cut from a new
            // GUID's hex digits instead of being given by the service.
            created.VideoId = Guid.NewGuid().ToString("N").Substring(0, 11);
            string channel = Path.Combine(Path.GetTempPath(), "YouTube");
            Directory.CreateDirectory(channel);
            string copy = Path.Combine(channel, created.VideoId + Path.GetExtension(video.MediaSource.FileName));
            File.Copy(video.MediaSource.FileName, copy);
            created.WatchPage = new Uri(copy);
            return created;
        }
    }
}
