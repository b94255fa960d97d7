/*
 * Lets the user propose changes to one airport's status flags. The constructor copies the
 * airport's current closed flag and per-simulator availability flags into a new request, so the
 * form starts from the stored values. Send submits the request on a background task with a
 * progress message, then thanks the user and navigates back on the UI thread. Cancel navigates
 * back without sending.
 */
namespace BrariTec.Client;

using BrariTec.Api;
using System.Windows;
using Telerik.Windows.Controls;

public class VMAirportChangeRequest : BaseViewModel
{
    private string _bannerDisplay;
    public Airport Airport { get; set; }
    public AirportChangeRequest AirportChangeRequest { get; set; }
    public string BannerDisplay
    {
        get => _bannerDisplay;
        set
        {
            _bannerDisplay = value;
            OnPropertyChanged(nameof(BannerDisplay));
        }
    }
    public BaseCommand SendCommand { get; set; }
    public BaseCommand CancelCommand { get; set; }



    public VMAirportChangeRequest(Airport airport)
    {
        this.Airport = airport;

        // Pre-filling the request means any flag the user leaves untouched is sent unchanged
        // rather than as a default false.
        var req = new AirportChangeRequest();
        req.AirportId = Airport.Id;
        req.IsClosed = Airport.IsClosed;
        req.IsNotInVanillaFS2020 = Airport.IsNotInVanillaFS2020;
        req.IsNotInVanillaFSX = Airport.IsNotInVanillaFSX;
        req.IsNotInVanillaP3D = Airport.IsNotInVanillaP3D;
        req.IsNotInVanillaXPLANE = Airport.IsNotInVanillaXPLANE;

        this.AirportChangeRequest = req;
        this.CancelCommand = new BaseCommand(() => { Navigation.NavigateBack(); });
        // Navigation back happens only after the service call returns without throwing, because it
        // is queued after that call.
        this.SendCommand = new BaseCommand(() =>
        {
            Async.Run(() =>
            {
                GlobalData.Instance.SoapClient.ProposeAirportChangeRequest(GlobalData.Instance.AccessParams, this.AirportChangeRequest);
                ViewModelBase.InvokeOnUIThread(() =>
                {
                    MessageBox.Show("Thank you ! Your change request has been submitted.\nThe new data will appear in the online database after moderation.");
                    Navigation.NavigateBack();
                });

            }, "Submitting proposal...");
        });
    }

    public override void Init()
    {
        base.Init();
        // The banner is built in Init, so it is shown only once the view model has been
        // initialised.
        BannerDisplay = $"Change Request for {Airport.ICAO} - {Airport.Name}";
    }

}
