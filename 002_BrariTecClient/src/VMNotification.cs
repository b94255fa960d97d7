/*
 * Wraps one Log entry as a bindable notification row for the client UI. The constructor picks a
 * background from the log category, formats the date and stores the read flag and model. It then
 * computes CanNavigate before ImagePath, because the image choice reads CanNavigate.
 * MarkAsReadCommand sets IsRead locally at once and reports it to the server on a background task.
 * DetailCommand runs that same marking step and then navigates to the log. Navigation for aircraft
 * actions depends on the aircraft list held in GlobalData.Instance at construction time.
 */
using BrariTec.Api;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace BrariTec.Client
{
    public class VMNotification : BaseViewModel
    {
        public string Title { get; set; }
        public string ImagePath { get; set; }
        public string DateDisplay { get; set; }
        public BaseCommand MarkAsReadCommand { get; set; }
        public BaseCommand DetailCommand { get; set; }
        public bool CanNavigate { get; set; }

        public string VABackground { get; set; }

        /// <summary>
        /// Backing field for IsRead; the setter raises the change notification on every assignment,
        /// even when the value is unchanged.
        /// </summary>
        private bool _isRead;
        public bool IsRead
        {
            get { return _isRead; }
            set
            {
                _isRead = value;
                OnPropertyChanged("IsRead");
            }
        }

        public Log Model { get; set; }
        public VMNotification(string title, DateTime date, bool isRead, Log model)
        {
            // model is dereferenced here before any other use, so a null model throws at this
            // point. VA logs get the green background from VABusiness, and every other category
            // gets "Transparent".
            if (model.Category == LogCategory.VA)
            {
                VABackground = VABusiness.GetVABackgroundGreenColor();
            }
            else
            {
                VABackground = "Transparent";
            }
            Title = title;
            // The same date fills both format items, so month 3, day 5 at 2:07 PM becomes "03/05
            // 14:07". HH is a 24-hour clock, and "/" is replaced by the current culture's date
            // separator.
            DateDisplay = string.Format("{0:MM/dd} {0:HH:mm}", date);
            IsRead = isRead;
            Model = model;
            // Must run before GetImagePath, since the fly icon for ResumeFlight and
            // AircraftPrepare is chosen only when CanNavigate is already true.
            ComputeCanNavigate(model);
            ImagePath = GetImagePath();
            // Acts only while the notification is unread. Once IsRead is true, repeated executions
            // send no further server calls. IsRead is set on the calling thread before the task
            // starts, so bound views update immediately.
            MarkAsReadCommand = new BaseCommand(() =>
           {
               if (!IsRead)
               {
                   IsRead = true;
                   // The server call runs on the thread pool without being awaited, so its result
                   // or any exception is not observed here. The local IsRead stays true even if
                   // the call fails.
                   Task.Run(() =>
                   {
                       // The server method takes a list of ids; here the list carries only this
                       // log's Id.
                       List<Guid> lsLogsSelected = new List<Guid>();
                       lsLogsSelected.Add(Model.Id);
                       GlobalData.Instance.SoapClient.SetNotificationsRead(GlobalData.Instance.AccessParams, lsLogsSelected);
                   });
               }
           });
            DetailCommand = new BaseCommand(() =>
           {
               // Opening the detail also marks the notification read. Navigation does not wait for
               // the server call started by that step.
               MarkAsReadCommand.Execute(null);
               Navigation.NavigateToNotification(Model);
           });
        }

        /// <summary>
        /// Sets CanNavigate from the log's action. The default branch leaves CanNavigate untouched,
        /// so unlisted actions keep its default of false.
        /// </summary>
        private void ComputeCanNavigate(Log l)
        {
            switch (l.Action)
            {
                case LogAction.None:
                    {
                        CanNavigate = false;
                        break;
                    }
                case LogAction.Aircraft:
                case LogAction.Airport:
                case LogAction.Mission:
                case LogAction.OpenEmployee:
                case LogAction.Partner:
                case LogAction.WorkOrders:
                case LogAction.OpenMarket:
                case LogAction.OpenQuest:
                case LogAction.OpenSkillTree:
                case LogAction.Mail:
                case LogAction.VAMembers:
                    {
                        CanNavigate = true;
                        break;
                    }
                case LogAction.ResumeFlight:
                    {
                        // ResumeFlight is navigable only when the referenced aircraft is in
                        // GlobalData.Instance.Aircrafts and has Transport status. A missing
                        // aircraft gives false. The check sees the list only as it is when this
                        // view model is built.
                        var aircraft = GlobalData.Instance.Aircrafts.FirstOrDefault(a => a.Aircraft.Id == l.AircraftId);
                        if (aircraft != null && aircraft.Aircraft.AircraftStatus == AircraftStatus.Transport)
                        {
                            CanNavigate = true;
                        }
                        else
                        {
                            CanNavigate = false;
                        }
                        break;
                    }
                case LogAction.AircraftPrepare:
                    {
                        // Same lookup as for ResumeFlight, but preparing requires the aircraft to
                        // be Idle.
                        var aircraft = GlobalData.Instance.Aircrafts.FirstOrDefault(a => a.Aircraft.Id == l.AircraftId);
                        if (aircraft != null && aircraft.Aircraft.AircraftStatus == AircraftStatus.Idle)
                        {
                            CanNavigate = true;
                        }
                        else
                        {
                            CanNavigate = false;
                        }
                        break;
                    }
                default:
                    {
                        break;
                    }
            }
        }

        /// <summary>
        /// Navigable ResumeFlight and AircraftPrepare logs return the fly icon and skip the
        /// category switch. Other logs get an icon by category. A category with no case keeps the
        /// initial path, which sits under /Views/Images rather than the Notifications folder.
        /// </summary>
        private string GetImagePath()
        {
            string path = "/Views/Images/log_Info.png";
            if (Model.Action == LogAction.ResumeFlight || Model.Action == LogAction.AircraftPrepare)
            {
                if (CanNavigate)
                {
                    return "/Views/Images/fly.png";
                }
            }
            switch (Model.Category)
            {
                case LogCategory.Aircraft:
                    {
                        path = "/Views/Images/Notifications/log_Aircraft.png";
                        break;
                    }
                case LogCategory.SkillPoint:
                    {
                        path = "/Views/Images/Notifications/log_SkillTree.png";
                        break;
                    }
                case LogCategory.SecondaryQuest:
                    {
                        path = "/Views/Images/Notifications/log_SecondaryQuest.png";
                        break;
                    }
                case LogCategory.MainQuest:
                    {
                        path = "/Views/Images/Notifications/log_mainQuest.png";
                        break;
                    }
                case LogCategory.ImportantInfo:
                    {
                        path = "/Views/Images/Notifications/log_ImportantInfo.png";
                        break;
                    }
                case LogCategory.World:
                    {
                        path = "/Views/Images/Notifications/log_world.png";
                        break;
                    }
                case LogCategory.Social:
                    {
                        path = "/Views/Images/Notifications/log_Social.png";
                        break;
                    }
                case LogCategory.FBO:
                    {
                        path = "/Views/Images/Notifications/log_FBO.png";
                        break;
                    }
                case LogCategory.Job:
                    {
                        path = "/Views/Images/Notifications/log_Job.png";
                        break;
                    }
                case LogCategory.Wages:
                    {
                        path = "/Views/Images/Notifications/log_Wages.png";
                        break;
                    }
                case LogCategory.Maintenance:
                    {
                        path = "/Views/Images/Notifications/log_Maintenance.png";
                        break;
                    }
                case LogCategory.Fuel:
                    {
                        path = "/Views/Images/Notifications/log_fuel.png";
                        break;
                    }
                case LogCategory.Loan:
                    {
                        path = "/Views/Images/Notifications/log_Loan.png";
                        break;
                    }
                case LogCategory.Info:
                    {
                        path = "/Views/Images/Notifications/log_Info.png";
                        break;
                    }
                case LogCategory.Error:
                    {
                        path = "/Views/Images/Notifications/log_Error.png";
                        break;
                    }
                case LogCategory.Mail:
                    {
                        path = "/Views/Images/Notifications/log_Mail.png";
                        break;
                    }
                case LogCategory.Industry:
                    {
                        path = "/Views/Images/Notifications/log_industry.png";
                        break;
                    }
                case LogCategory.VA:
                    {
                        path = "/Views/Images/Notifications/log_VA.png";
                        break;
                    }
            }
            return path;
        }
    }
}
