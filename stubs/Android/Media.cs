// Stand-in for the Android host (Mono.Android): Android.Media's MediaPlayer. The resources are
// silent placeholders, so the speaker is one printed line when a sound starts or stops; sounds
// don't end by themselves. As on a device, a stopped player starts again only once prepared.
using System;
using Android.Content;

namespace Android.Media
{
    public class MediaPlayer
    {
        readonly string name;
        float leftVolume = 1, rightVolume = 1;

        MediaPlayer (string name)
        {
            this.name = name;
        }

        public bool IsPlaying { get; private set; }

        bool stopped;

        /// <summary>
        /// A player for the raw resource, or null when the app ships no such file.
        /// </summary>
        public static MediaPlayer Create (Context context, int resid)
        {
            var resources = context.Resources;
            return resources.Find (resid) == null ? null : new MediaPlayer (resources.Entry (resid).Name);
        }

        public void SetVolume (float leftVolume, float rightVolume)
        {
            this.leftVolume = leftVolume;
            this.rightVolume = rightVolume;
        }

        public void Start ()
        {
            if (stopped)
                throw new InvalidOperationException (name + " was stopped: Prepare it before Start");
            if (!IsPlaying) {
                IsPlaying = true;
                Console.WriteLine ("♪ " + name + " starts");
            }
        }

        public void Prepare ()
        {
            stopped = false;
        }

        public void Stop ()
        {
            stopped = true;
            if (IsPlaying) {
                IsPlaying = false;
                Console.WriteLine ("♪ " + name + " stops");
            }
        }
    }
}
