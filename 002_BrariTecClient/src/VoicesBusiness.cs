/*
 * Plays short voice clips for the flight tracker one at a time through one shared MediaPlayer.
 * PlayTrackingSound adds a request to the queue. When nothing is playing, PlayNextSoundQueue takes
 * the oldest request, fills in a random voice and the configured volume if they are missing, and
 * starts playback on the UI dispatcher. The MediaEnded and MediaFailed handlers clear the playing
 * flag and pull the next request. Init must therefore run once to wire those handlers, or the
 * queue never advances past the first clip.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;

namespace BrariTec.Client
{
    public static class VoicesBusiness
    {
        public const string VOICE_COMMON = "common";
        
        private static MediaPlayer _mediaPlayer = new MediaPlayer();

        private class SoundQueue
        {
            public string File { get; set; }
            public string Voice { get; set; }
            public bool Force { get; set; }
            public double Volume { get; set; }
        }

        /// <summary>
        /// Pending requests in arrival order; every add and remove goes through _lock.
        /// </summary>
        private static List<SoundQueue> _soundQueue = new List<SoundQueue>();
        private static object _lock = new object();

        /// <summary>
        /// Set while a clip is open, so new requests wait until the current clip ends or fails.
        /// </summary>
        private static bool _isPlaying = false;

        public static void Init()
        {
            _mediaPlayer.MediaOpened += _mediaPlayer_MediaOpened;
            _mediaPlayer.MediaEnded += _mediaPlayer_MediaEnded;
            _mediaPlayer.MediaFailed += _mediaPlayer_MediaFailed;
        }

        /// <summary>
        /// A failed clip is logged and treated like a finished one, so one bad file does not stall
        /// the rest of the queue.
        /// </summary>
        private static void _mediaPlayer_MediaFailed(object sender, ExceptionEventArgs e)
        {
            App.LogException(e.ErrorException);
            _isPlaying = false;
            PlayNextSoundQueue();
        }

        public static string GetRandomVoice()
        {
            List<string> availableVoices = new List<string>()
            {
                "Andrew",
                "Billy",
                "Ellie",
                "Grace"
            };

            // Picks one of the four voice folders uniformly using the shared Random in GlobalData.
            return availableVoices[GlobalData.Instance.Random.Next(availableVoices.Count)];
        }

        public static void PlayTrackingSound(string file, string voice = null, bool force = false, double volume = -1)
        {
            // When tracker sounds are muted in settings, only forced requests are queued.
            if (LocalConf.Current.NoSoundInFlightTracker && !force)
            {
                return;
            }

            var q = new SoundQueue()
            {
                File = file,
                Voice = voice,
                Force = force,
                Volume = volume
            };

            lock (_lock)
            {
                _soundQueue.Add(q);
            }

            // Tries to start playback at once; if a clip is already playing, the request waits for
            // the MediaEnded or MediaFailed handler to call this again.
            PlayNextSoundQueue();
        }

        private static void _mediaPlayer_MediaOpened(object sender, EventArgs e)
        {
        }

        private static void _mediaPlayer_MediaEnded(object sender, EventArgs e)
        {
            _isPlaying = false;
            PlayNextSoundQueue();
        }

        private static void PlayNextSoundQueue()
        {
            if (_isPlaying)
            {
                return;
            }

            SoundQueue q = null;
            lock (_lock)
            {
                if (_soundQueue.Count > 0)
                {
                    q = _soundQueue.First();
                    _soundQueue.Remove(q);
                }
            }

            if (q == null)
            {
                return;
            }

            _isPlaying = true;

            if (q.Voice == null)
            {
                q.Voice = GetRandomVoice();
            }

            // A negative volume, such as the default -1, means the configured SoundVolume is used.
            if (q.Volume < 0)
            {
                q.Volume = LocalConf.Current.SoundVolume;
            }


            // Invoke is synchronous, so a caller on another thread blocks until the UI thread has
            // opened and started the clip.
            Application.Current.Dispatcher.Invoke(() =>
            {
                // For example, voice Ellie and file x resolve to
                // Resources/Sounds/voices/Ellie/x.mp3.
                string path = "Resources/Sounds/voices/" + q.Voice + "/" + q.File + ".mp3";

                _mediaPlayer.Open(new Uri(path, UriKind.RelativeOrAbsolute));
                _mediaPlayer.Volume = q.Volume;
                _mediaPlayer.Play();
            });
        }
    }
}
