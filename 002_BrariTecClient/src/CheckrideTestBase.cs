/*
 * Shared base for checkride steps: it holds the bindable name, instruction text, color, icon and
 * started flag, and it throttles spoken instructions. Subclasses implement Start and
 * ComputeIntern. Callers run Compute on each aircraft status, which lets the subclass update
 * Status and then maps Status onto Color, Icon and HasStarted through UpdateAttributes.
 * SendInstructions keeps the last spoken key and time, so repeated text is only spoken again after
 * a delay.
 */
using BrariTec.Api;
using BrariTec.SharedBusiness;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace BrariTec.Client
{
    /// <summary>
    /// Base class of a checkride test
    /// </summary>
    public abstract class CheckrideTestBase : BaseViewModel
    {
        private String _color;
        private String _icon;
        private Boolean _hasStarted;
        private String _name;
        private String _instructions;
        public abstract void Start(SimAircraftStatus e);
        /// <summary>
        /// UTC time of the last spoken instruction; it starts at construction, so delay-only
        /// messages wait their delay from then.
        /// </summary>
        private DateTime _lastSpeakDate;
        /// <summary>
        /// Key of the last instruction spoken in immediate mode; null until the first one.
        /// </summary>
        private string _lastSpeakInstructionsKey;

        public enum CheckrideStatus { Pending, InProgress, Passed, Failed };

        public string Color
        {
            get
            {
                return _color;
            }
            set
            {
                _color = value;
                OnPropertyChanged("Color");
            }
        }
        public string Icon
        {
            get
            {
                return _icon;
            }
            set
            {
                _icon = value;
                OnPropertyChanged("Icon");
            }
        }
        public Boolean HasStarted
        {
            get
            {
                return _hasStarted;
            }
            set
            {
                _hasStarted = value;
                OnPropertyChanged("HasStarted");
            }
        }

        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
                OnPropertyChanged("Name");
            }
        }

        public string Instructions
        {
            get
            {
                return _instructions;
            }
            set
            {
                _instructions = value;
                OnPropertyChanged("Instructions");
            }
        }

        /// <summary>
        /// Plain auto property with no change notification; Color, Icon and HasStarted only follow
        /// it when UpdateAttributes runs.
        /// </summary>
        public CheckrideStatus Status { get; set; }

        public CheckrideTestBase()
        {
            _lastSpeakDate = DateTime.UtcNow;
            Status = CheckrideStatus.Pending;
            // Runs before the subclass constructor, giving every new test the Pending look.
            UpdateAttributes();
        }

        /// <summary>
        /// Compute the status of a checkride test (aka failure / success if conditions are met)
        /// </summary>
        /// <param name="e"></param>
        public void Compute(SimAircraftStatus e)
        {
            ComputeIntern(e);
            // Must come after ComputeIntern, so a Passed or Failed status set during this update
            // is shown at once.
            UpdateAttributes();
        }

        /// <summary>
        /// Compute the status of a checkride test (aka failure / success if conditions are met)
        /// </summary>
        /// <param name="e"></param>
        protected abstract void ComputeIntern(SimAircraftStatus e);

        /// <summary>
        /// Speaks through TextToSpeech and always stores the text in Instructions, even when speech
        /// is skipped or say is false. A key that differs from the last spoken key is said at once
        /// unless onlyUseDelay is set. Otherwise the message is said only when more than delaySec
        /// seconds have passed since the last speech. Example: with the default 15, the same text
        /// sent 10 s after the last speech is skipped, and sent at 16 s it is spoken.
        /// </summary>
        public void SendInstructions(string instructions,
            int delaySec = 15,
            bool say = true,
            string instructionsToSay = null,
            bool onlyUseDelay = false,
            string instructionsKey = null
            )
        {
            if (say)
            {
                DateTime newDate = DateTime.UtcNow;
                Boolean shouldSay = false;

                if (instructionsKey == null)
                {
                    // Without a key the text itself is compared, so any change in wording counts
                    // as a new message.
                    instructionsKey = instructions;
                }

                // Immediate mode if instructions are not the same
                if (onlyUseDelay == false && instructionsKey != _lastSpeakInstructionsKey)
                {
                    // Only immediate mode records the key; delay-only messages leave it unchanged,
                    // so a later differing message still speaks at once.
                    _lastSpeakInstructionsKey = instructionsKey;
                    shouldSay = true;
                }
                // Delay method
                else if (newDate - _lastSpeakDate > TimeSpan.FromSeconds(delaySec))
                {
                    shouldSay = true;
                }

                // Speak only if OK with the method used
                if (shouldSay)
                {
                    // instructionsToSay lets the spoken words differ from the displayed text.
                    if (instructionsToSay != null)
                    {
                        TextToSpeech.SendToSpeech(instructionsToSay);
                    }
                    else
                    {
                        TextToSpeech.SendToSpeech(instructions);
                    }
                    // Both modes reset the timer, so every speech delays the next delay-mode
                    // message.
                    _lastSpeakDate = newDate;
                }
            }
            Instructions = instructions;
        }

        public void UpdateAttributes()
        {
            // Every CheckrideStatus value has a case, and only Pending clears HasStarted.
            switch (Status)
            {
                case CheckrideStatus.Pending:
                    Color = "Gray";
                    Icon = "/Views/Images/pending.png";
                    HasStarted = false;
                    break;
                case CheckrideStatus.InProgress:
                    Color = "White";
                    Icon = "/Views/Images/inprogress.png";
                    HasStarted = true;
                    break;
                case CheckrideStatus.Passed:
                    Color = "GreenYellow";
                    Icon = "/Views/Images/check.png";
                    HasStarted = true;
                    break;
                case CheckrideStatus.Failed:
                    Color = "Red";
                    Icon = "/Views/Images/close.png";
                    HasStarted = true;
                    break;
            }
        }


    }
}
