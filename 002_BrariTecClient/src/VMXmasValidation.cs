/*
 * Backs a confirmation dialog showing an aircraft type and a message, whose OK and Cancel commands
 * set the dialog result and close the window.
 */
using BrariTec.Api;
using System.Windows;

namespace BrariTec.Client
{
    public class VMXmasValidation
    {
        public VMAircraftType VMAircraftType { get; set; }
        public string Message { get; set; }

        public BaseCommand OKCommand { get; set; }
        public BaseCommand CancelCommand { get; set; }

        /// <summary>
        /// Must be set before either command runs; WXmasValidation assigns it in its constructor.
        /// </summary>
        public Window Window { get; set; }

        public VMXmasValidation(AircraftType aircraftType, string message)
        {
            this.VMAircraftType = new VMAircraftType(aircraftType);
            // Init is called explicitly here so the aircraft type view model is ready before the
            // dialog binds to it.
            this.VMAircraftType.Init();

            this.Message = message;

            OKCommand = new BaseCommand(CMDOK);
            CancelCommand = new BaseCommand(CMDCancel);

        }

        private void CMDOK()
        {
            // DialogResult tells the ShowDialog caller which button was pressed: true for OK,
            // false for Cancel.
            Window.DialogResult = true;
            Window.Close();
        }

        private void CMDCancel()
        {
            Window.DialogResult = false;
            Window.Close();
        }

    }
}
