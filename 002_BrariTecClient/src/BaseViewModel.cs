/*
 * Base view model that gives derived view models read-through access to the SOAP client, access
 * parameters and current company held by GlobalData.Instance, and defines lifecycle hooks with
 * defaults: auto-refresh on, detach and refresh off, empty Init, Refresh and OnDisappear.
 */
using Newtonsoft.Json;
using Telerik.Windows.Controls;
using BrariTec.Api;

namespace BrariTec.Client
{
    public class BaseViewModel : ViewModelBase
    {
        #region Soap API

        /// <summary>
        /// JsonIgnore keeps Json.NET from serializing these shared objects along with a view model.
        /// </summary>
        [JsonIgnore]
        public WSBrariTecSoapClient SoapClient
        {
            get { return GlobalData.Instance.SoapClient; }
        }

        [JsonIgnore]
        public AccessParams AccessParams
        {
            get { return GlobalData.Instance.AccessParams; }
        }

        [JsonIgnore]
        public Company CurrentCompany
        {
            get { return GlobalData.Instance.CurrentCompany; }
        }

        #endregion
        public virtual void Init()
        {
        }

        public virtual void Refresh()
        {
        }

        public virtual string GetRefreshMessage()
        {
            return "Gathering data, please wait...";
        }

        public virtual void OnDisappear()
        {
        }

        public virtual bool ShouldAutoRefresh()
        {
            return true;
        }

        public virtual bool CanDetach()
        {
            return false;
        }
        public virtual bool CanRefresh()
        {
            return false;
        }
    }
}
