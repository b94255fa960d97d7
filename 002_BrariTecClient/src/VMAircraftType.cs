/*
 * Builds the display data for one aircraft type's detail page and handles uploading a picture for
 * it. The constructor derives formatted strings, fuel conversions, seat splits and an
 * affordability flag from the type and the current company's cash, and wires navigation commands.
 * Documents is shared with VMDocuments, so when Init reloads it on the UI thread the documents
 * view sees the same items. The upload command picks a file, asks for a source, then resizes,
 * re-encodes and sends the image on a background task before calling Init again to refresh the
 * list.
 */
namespace BrariTec.Client;

using BrariTec.Api;
using BrariTec.SharedBusiness;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Threading.Tasks;
using System.Windows;
using Telerik.Windows.Controls;

public class VMAircraftType : BaseViewModel
{
    public VMDocuments VMDocuments { get; set; }
    public string FuelType { get; set; }
    public string Class { get; set; }
    public string MaximumRangeInHour { get; set; }
    public string MaximumRangeInNM { get; set; }
    public string MaximumCargoWeight { get; set; }
    public string Seats { get; set; }
    public bool IsAffordableForMyCompany { get; set; }
    public AircraftType AircraftType { get; set; }
    public double FuelCapacityLbs { get; set; }
    public double EstimatedCruiseFFGals { get; set; }
    public string EquipmentLevelTooltip { get; set; }

    public BaseCommand NavigateToCompatibleAddonsCommand { get; set; }
    public BaseCommand DisplayFlightsCommand { get; set; }
    public BaseCommand EconomicBalanceCommand { get; set; }
    public BaseCommand StatsCommand { get; set; }
    public BaseCommand UploadDocumentCommand { get; set; }
    public ObservableRangeCollection<WSDocument> Documents { get; set; }

    public VMAircraftType(AircraftType aircraftType)
    {
        this.DisplayFlightsCommand = new BaseCommand(this.DisplayFlights);
        this.EconomicBalanceCommand = new BaseCommand(this.EconomicBalance);
        this.StatsCommand = new BaseCommand(this.Stats);
        this.UploadDocumentCommand = new BaseCommand(this.PickAndUploadDocumentAsync);
        // The lambda captures the constructor argument, so it always shows add-ons for the type
        // this view model was built with.
        this.NavigateToCompatibleAddonsCommand = new BaseCommand(() => { AircraftsBusiness.ShowCompatibleAddons(aircraftType); });
        this.Documents = new ObservableRangeCollection<WSDocument>();
        this.AircraftType = aircraftType;
        this.Class = AircraftsBusiness.BuildClassDisplay(this.AircraftType);
        // Both conversions take the fuel type, so the gallon and pound figures depend on which
        // fuel the type burns.
        this.FuelCapacityLbs = SharedFormulae.FuelGallonsToLbs(aircraftType.fuelType, aircraftType.FuelTotalCapacityInGallons);
        this.EstimatedCruiseFFGals = SharedFormulae.FuelLbsToGallons(aircraftType.fuelType, aircraftType.estimatedCruiseFF);
        this.VMDocuments = new VMDocuments(this.Documents);

        this.MaximumRangeInHour = this.AircraftType.maximumRangeInHour.ToString("n2") + " hours";
        this.MaximumRangeInNM = this.AircraftType.maximumRangeInNM.ToString("n0") + " NM";
        this.MaximumCargoWeight = this.AircraftType.maximumCargoWeight.ToString() + " pounds";
        // Only fuel type 0 maps to "100LL"; every other value is shown as "JET".
        this.FuelType = aircraftType.fuelType == 0 ? "100LL" : "JET";
        // The divisor is itself computed from the seat count, and the int cast truncates, so a
        // quotient of 66.7 becomes 66 seats.
        int seatsBusiness = (int)(aircraftType.seats / Constants.SEATS_BUS_FACTOR(aircraftType.seats));
        int seatsFirst = (int)(aircraftType.seats / Constants.SEATS_FIRST_FACTOR(aircraftType.seats));
        this.Seats = $"{aircraftType.seats} Eco or {seatsBusiness} Bus or {seatsFirst} First";
        this.EquipmentLevelTooltip = $"From 0 (GPS 3-axis autopilot) to 3 (no autopilot).\r\nYou earn {SharedFlightBusiness.GetEquipmentLevelXPBonus(aircraftType.EquipmentLevel):P0} XP bonus when flying this aircraft.";

        // Without cost data the flag stays false. With it, the flag is true when cash strictly
        // exceeds any one of the purchase, rent bond or lease start costs, so cash equal to a cost
        // does not count.
        if (this.AircraftType.CostsData != null)
        {
            var cash = GlobalData.Instance.CurrentCompanyData.Cash;
            this.IsAffordableForMyCompany = cash > this.AircraftType.CostsData.BasePrice || cash > this.AircraftType.CostsData.RentBondCost || cash > this.AircraftType.CostsData.LeaseStartCost;
        }
    }

    public override void Init()
    {
        base.Init();
        // The service call runs on the calling thread; only the collection replacement is
        // marshalled to the UI thread.
        var documents = GlobalData.Instance.SoapClient.GetDocumentsByAircraftTypeId(this.AircraftType.Id);

        ViewModelBase.InvokeOnUIThread(() =>
        {
            this.Documents.Clear();
            this.Documents.AddRange(documents);
        });
    }

    /// <summary>
    /// Despite the name, this runs synchronously up to Task.Run, and only the resize and upload
    /// happen in the background.
    /// </summary>
    private void PickAndUploadDocumentAsync()
    {
        System.Windows.Forms.OpenFileDialog dlg = new System.Windows.Forms.OpenFileDialog();
        dlg.Filter = "Image files (*.jpg, *.jpeg, *.jpe, *.jfif, *.png) | *.jpg; *.jpeg; *.jpe; *.jfif; *.png";
        var dlgResult = dlg.ShowDialog();

        string filePath = null;
        if (dlgResult == System.Windows.Forms.DialogResult.OK)
        {
            filePath = dlg.FileName;
        }

        // The source prompt is shown whether or not a file was chosen; closing it returns before
        // any upload.
        var documentSource = Navigation.NavigateToDocumentSource();
        if (documentSource == null)
        {
            return;
        }

        // An empty or whitespace-only description stops the upload, with a message to the user.
        if (string.IsNullOrWhiteSpace(documentSource.SourceDescription))
        {
            MessageBox.Show(Application.Current.MainWindow, "Please indicate the source of the image.");
            return;
        }

        // Nothing is uploaded when the file dialog was cancelled, because filePath is still null.
        if (!string.IsNullOrEmpty(filePath))
        {
            // The loader shown here is hidden in the finally block, whether the upload succeeds or
            // throws.
            VMNavigation.Instance.SetShowLoader(null);

            Task.Run(() =>
            {
                try
                {
                    // Every image is resized with 420 as the size argument and saved as JPEG, so a
                    // PNG input is re-encoded too.
                    Bitmap resized = Helper.ResizeImage(Image.FromFile(filePath), 420);
                    MemoryStream ms = new MemoryStream();
                    resized.Save(ms, ImageFormat.Jpeg);

                    byte[] data = ms.ToArray();
                    // The document is named after the aircraft type's Hash and tied to its Id, so
                    // it is listed when Init fetches by type.
                    var document = new Api.Document()
                    {
                        Data = data,
                        Name = this.AircraftType.Hash,
                        DocumentType = DocumentType.Image,
                        AircraftTypeId = this.AircraftType.Id,
                        SourceDescription = documentSource.SourceDescription,
                        SourceUrl = documentSource.SourceUrl
                    };

                    GlobalData.Instance.SoapClient.UploadDocument(GlobalData.Instance.AccessParams, document);
                    // Init is called from the background task; it pushes its collection changes
                    // back to the UI thread itself.
                    this.Init();
                }
                catch (System.Exception ex)
                {
                    // Failures while reading, resizing or uploading are caught here and shown as a
                    // message box on the UI thread.
                    ViewModelBase.InvokeOnUIThread(() => MessageBox.Show(Application.Current.MainWindow, ex.Message));
                }
                finally
                {
                    VMNavigation.Instance.SetHideLoader();
                }
            });
        }
    }

    private void EconomicBalance()
    {
        Navigation.NavigateToAircraftTypeEconomicDetailsWindow(this.AircraftType.Id);
    }

    private void DisplayFlights()
    {
        Navigation.NavigateToFlights(aircraftType: this.AircraftType);
    }

    private void Stats()
    {
        Navigation.NavigateToAircraftStats(AircraftType);
    }
}
