/*
 * Wraps one aircraft addon for a moderation list. The constructor derives a status, an icon path
 * and a label from the addon's moderation date, tested flag and disabled flag. These are computed
 * once, so later changes to the addon do not update them. The command opens the addon's discussion
 * URL through the shell.
 */
using BrariTec.Api;
using System;

namespace BrariTec.Client
{
    public class VMAircraftToModerate : BaseViewModel
    {
        public AircraftAddon AircraftAddon { get; set; }

        public AircraftModerationStatus Status { get; set; }

        public string StatusText { get; set; }

        public string StatusIcon { get; set; }

        public BaseCommand GoToDiscussionCommand { get; set; }

        public string ModerationComment { get; set; }
        /// <summary>
        /// The checks run in order. A missing moderation date always gives WaitingModeration,
        /// whatever the tested and disabled flags say. A moderated and tested addon is Banned if it
        /// is disabled, and Accepted otherwise. A moderated addon that is not tested needs its test
        /// flight redone. ModerationComment is copied only in the Banned and redo cases, so it
        /// stays null otherwise.
        /// </summary>
        public VMAircraftToModerate(AircraftAddon aircraftAddon)
        {
            AircraftAddon = aircraftAddon;

            GoToDiscussionCommand = new BaseCommand(GoToDiscussion);

            if (aircraftAddon.LastModerationDate == null)
            {
                Status = AircraftModerationStatus.WaitingModeration;
                StatusIcon = "/Views/Images/AircraftModeration/waiting.png";
                StatusText = "Waiting for moderation";
            }
            else if (aircraftAddon.TestedByUser)
            {
                if (aircraftAddon.IsDisabled)
                {
                    Status = AircraftModerationStatus.ModeratedBanned;
                    StatusIcon = "/Views/Images/AircraftModeration/banned.png";
                    StatusText = "Banned";
                    ModerationComment = aircraftAddon.ModerationComment;
                }
                else
                { 
                    Status = AircraftModerationStatus.ModeratedOK;
                    StatusIcon = "/Views/Images/AircraftModeration/accepted.png";
                    StatusText = "Accepted - Ready to use";
                }
            }
            else
            {
                Status = AircraftModerationStatus.ModeratedRedoTestFlight;
                StatusIcon = "/Views/Images/AircraftModeration/redotest.png";
                StatusText = "Incoherent data from Test Flight, needs to be redone.";
                ModerationComment = aircraftAddon.ModerationComment;
            }
        }

        /// <summary>
        /// Does nothing when there is no discussion URL.
        /// </summary>
        void GoToDiscussion()
        {
            if (AircraftAddon.DiscussionUrl != null)
            {
                try
                {
                    // Any exception from launching the URL is discarded, so a failed launch gives
                    // the user no feedback.
                    System.Diagnostics.Process.Start(AircraftAddon.DiscussionUrl);
                }
                catch (Exception) { }
            }
        }
    }
}
