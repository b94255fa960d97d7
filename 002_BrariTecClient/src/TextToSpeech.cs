/*
 * Speaks queued text messages one at a time through a shared SpeechSynthesizer. SendToSpeech
 * appends to a locked list and starts a background attempt to speak its head; each finished
 * utterance raises SpeakCompleted, which tries the next one, so the queue drains as a chain. Init
 * must run first because it creates both the list and the synthesizer and picks the voice from
 * LocalConf, falling back to the first available one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Speech.Synthesis;
using System.Threading.Tasks;
using System.Windows;

namespace BrariTec.Client
{
    public static class TextToSpeech
    {
        private static List<MessageToSay> _messagesToSay;
        private static readonly object _queueLock = new object();
        /// <summary>
        /// Set by SendToSpeech to the UTC time of the latest enqueue, not the time of speaking.
        /// </summary>
        public static System.DateTime LastMessageTime;
        public static SpeechSynthesizer Synthesiszer { get; set; }

        public class MessageToSay
        {
            public string TextToSpeech { get; set; }
            public int DelayInSeconds { get; set; }
        }


        public static List<String> GetAllVoices()
        {
            List<String> voices = new List<string>();
            // Only enabled voices are considered; English ones are preferred and, when there are
            // none, every enabled voice with a name is returned instead.
            List<InstalledVoice> enumerator = Synthesiszer.GetInstalledVoices().Where(v => v.Enabled).ToList();
            foreach (var v in enumerator)
            {
                if (v.VoiceInfo != null && v.VoiceInfo.Culture != null && v.VoiceInfo.Culture.TwoLetterISOLanguageName == "en")
                {
                    voices.Add(v.VoiceInfo.Name);
                }
            }
            if (voices.Count == 0)
            {
                voices.AddRange(enumerator.Where(v => v.VoiceInfo != null && v.VoiceInfo.Name != null).Select(v => v.VoiceInfo.Name));
            }

            return voices;
        }


        public static void Init()
        {
            _messagesToSay = new List<MessageToSay>();
            Synthesiszer = new SpeechSynthesizer();
            Synthesiszer.SetOutputToDefaultAudioDevice();
            Synthesiszer.SpeakCompleted += Synthesiszer_SpeakCompleted;

            var voices = GetAllVoices();
            // With no voice the synthesizer keeps its default and no selection is tried.
            if (voices.Count == 0)
                return; //There's no voice supported.
            String DefaultVoice = LocalConf.Current.DefaultVoice;
            if (!voices.Contains(DefaultVoice))
            {
                DefaultVoice = voices.First();
            }
            // SelectVoice failures are swallowed, leaving the synthesizer's current voice in
            // place.
            try
            {
                Synthesiszer.SelectVoice(DefaultVoice);
            }
            catch (Exception) { }
        }

        public static void SendToSpeech(String speechText, Int32 delay = -1)
        {
            lock (_queueLock)
            {
                // The default delay of -1 means no wait; only positive values pause before
                // speaking.
                _messagesToSay.Add(new MessageToSay() { TextToSpeech = speechText, DelayInSeconds = delay });
            }
            SpeechNextMessage();
            LastMessageTime = System.DateTime.UtcNow;
        }

        public static String ConvertICAO(String icao)
        {
            // Letters are lowercased and spelled out, anything else is kept as is, each followed
            // by a space: "KJ1" gives "kilo juliet 1 ".
            icao = icao.ToLower();
            String icaoPhonetic = "";
            for (Int32 i = 0; i < icao.Length; i++)
            {
                Char letter = icao[i];
                if (_letters.ContainsKey(letter))
                {
                    icaoPhonetic += _letters[letter] + " ";
                }
                else
                {
                    icaoPhonetic += letter + " ";
                }
            }

            return icaoPhonetic;
        }

        private static void SpeechNextMessage()
        {
            Task.Run(async () =>
            {
                MessageToSay message;
                // The Speaking check and the dequeue happen under the lock, so a message is
                // removed only when the synthesizer is idle; if it is busy the message stays
                // queued and SpeakCompleted retries later.
                lock (_queueLock)
                {
                    message = _messagesToSay.FirstOrDefault();
                    if (Synthesiszer.State == SynthesizerState.Speaking || message == null)
                        message = null;
                    else
                        _messagesToSay.Remove(message);
                }
                if (message != null)
                {
                    if (message.DelayInSeconds > 0)
                    {
                        await Task.Delay(TimeSpan.FromSeconds(message.DelayInSeconds));
                    }
                    try
                    {
                        // SoundVolume is scaled to the synthesizer's 0-100 range, e.g. 0.75
                        // becomes 75; a failed assignment keeps the previous volume.
                        Synthesiszer.Volume = (Int32)(LocalConf.Current.SoundVolume * 100);
                    }
                    catch (Exception)
                    {
                    }
                    // At volume 0 the dequeued message is dropped unspoken, and since no
                    // SpeakCompleted follows, the rest of the queue waits for the next
                    // SendToSpeech.
                    if (Synthesiszer.Volume != 0)
                    {
                        Synthesiszer.SpeakAsync(message.TextToSpeech);
                    }
                }
            });
        }

        private static void Synthesiszer_SpeakCompleted(object sender, SpeakCompletedEventArgs e)
        {
            SpeechNextMessage();
        }

        private static Dictionary<Char, String> _letters = new Dictionary<char, string> {
                    { 'a', "alpha" },
                    { 'b', "bravo" },
                    { 'c', "charlie" },
                    { 'd', "delta" },
                    { 'e', "echo" },
                    { 'f', "fox" },
                    { 'g', "golf" },
                    { 'h', "hotel" },
                    { 'i', "india" },
                    { 'j', "juliet" },
                    { 'k', "kilo" },
                    { 'l', "lima" },
                    { 'm', "mike" },
                    { 'n', "november" },
                    { 'o', "oscar" },
                    { 'p', "papa" },
                    { 'q', "quebec" },
                    { 'r', "romeo" },
                    { 's', "sierra" },
                    { 't', "tango" },
                    { 'u', "uniform" },
                    { 'v', "victor" },
                    { 'w', "whiskey" },
                    { 'x', "Xray" },
                    { 'y', "yankee" },
                    { 'z', "zulu"
                }
        };


    }
}
