/*
 * Holds one selectable choice: an optional SimConnectorEnum value paired with its Name text.
 */
using BrariTec.Api;

namespace BrariTec.Client
{
    public class ComboBoxSimConnector
    {
        #region Public Properties

        public SimConnectorEnum? Value { get; set; }
        public string Name { get; set; }

        #endregion

    }
}
