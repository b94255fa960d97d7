/*
 * Plays background sounds for different screens through one shared instance. The tick handler for
 * _ambianceTimer reads the current place and plays a fixed sound file, or one picked at random
 * from a folder under Client\Resources\Sounds, through a single MediaPlayer. Depending on the
 * place, the handler also resets the timer interval or stops the timer. Sound paths are relative,
 * so they resolve against the process working directory.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Media;
using System.Windows.Threading;

namespace BrariTec.Client
{
    public class AmbiancePlayer
    {
        #region Public members

        /// <summary>
        /// The tick handler switches on these values; Silence and Workshop have no case there, so a
        /// tick in those places plays nothing.
        /// </summary>
        public enum AmbiancePlaces
        {
            Silence = 0,
            Workshop = 1,
            AirportBig = 2,
            AirportSmall = 3,
            LiveOperations = 4,
            Refuel = 5,
            RefuelAndLoad = 6,
            General = 7
        }

        #endregion Public members

        #region Singleton

        public static readonly AmbiancePlayer Instance = new AmbiancePlayer();

        #endregion Singleton

        #region Private members

        private AmbiancePlaces _lastAmbiance = AmbiancePlaces.Silence;

        private DispatcherTimer _ambianceTimer;

        private AmbiancePlaces _ambiancePlace = AmbiancePlaces.Silence;

        private MediaPlayer _mediaPlayer;

        #endregion Private members

        #region Constructor

        public AmbiancePlayer()
        {
        }

        #endregion Constructor

        #region Public methods

        public void SetAmbiance(AmbiancePlaces ambiancePlace)
        {
        }

        #endregion Public methods

        #region Private methods

        /// <summary>
        /// Does nothing for a null or missing path, which is what GetRandomSound returns for a
        /// missing folder. Any exception from opening or playing is swallowed, so a bad sound file
        /// does not reach the timer tick.
        /// </summary>
        private void PlaySound(string filePath, double volume)
        {
            if (filePath != null && File.Exists(filePath))
            {
                try
                {
                    // Open replaces whatever the player had loaded, so a new ambiance sound cuts
                    // off the previous one.
                    _mediaPlayer.Open(new Uri(filePath, UriKind.RelativeOrAbsolute));
                    _mediaPlayer.Volume = volume;
                    _mediaPlayer.Play();
                }
                catch (Exception)
                {
                }
            }
        }

        private void _ambianceTimer_Tick(object sender, EventArgs e)
        {
            switch (_ambiancePlace)
            {
                case AmbiancePlaces.Refuel:
                    PlaySound("Client\\Resources\\Sounds\\Events\\industrial_machine_fuel_pump.wav", 0.03);
                    // The pump sound is replayed every 27 seconds because the interval is reset on
                    // each tick; RefuelAndLoad uses the same sound and timing.
                    _ambianceTimer.Interval = TimeSpan.FromSeconds(27);
                    break;

                case AmbiancePlaces.RefuelAndLoad:
                    PlaySound("Client\\Resources\\Sounds\\Events\\industrial_machine_fuel_pump.wav", 0.03);
                    _ambianceTimer.Interval = TimeSpan.FromSeconds(27);
                    break;

                case AmbiancePlaces.AirportBig:
                    PlaySound(GetRandomSound("Client\\Resources\\Sounds\\Airport\\Big"), 0.05);
                    break;

                case AmbiancePlaces.AirportSmall:
                    PlaySound(GetRandomSound("Client\\Resources\\Sounds\\Airport\\Small"), 0.05);
                    break;

                case AmbiancePlaces.LiveOperations:
                    // The phone ring plays once: stopping the timer prevents further ticks until
                    // it is started again.
                    PlaySound("Client\\Resources\\Sounds\\Events\\phone_cellular.wav", 0.4);
                    _ambianceTimer.Stop();
                    break;

                case AmbiancePlaces.General:
                    PlaySound(GetRandomSound("Client\\Resources\\Sounds\\General"), 0.5);
                    break;
            }
        }

        /// <summary>
        /// Picks a file from the folder, whatever its extension, or returns null when the folder
        /// does not exist. An empty folder makes Next(0) return 0 and ElementAt(0) throw, and
        /// nothing here catches that. The folder is enumerated twice, once for Count and once for
        /// ElementAt.
        /// </summary>
        private string GetRandomSound(string directoryPath)
        {
            if (Directory.Exists(directoryPath))
            {
                var files = Directory.EnumerateFiles(directoryPath);
                // Create a Random instance
                Random rand = new Random();

                // Generate a random index
                int count = files.Count();
                int randomIndex = rand.Next(count);

                // Get the random file
                string randomFile = files.ElementAt(randomIndex);
                return randomFile;
            }

            return null;
        }

        #endregion Private methods
    }
}
