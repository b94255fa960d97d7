/*
 * Pairs an optional seat configuration with a display name: None for null, otherwise the value's
 * ToString text.
 */
using BrariTec.Api;

namespace BrariTec.Client;

public class VMPAXSeatConf : BaseViewModel
{
    public string Name { get; set; }
    public PAXSeatConf? Value { get; set; }

    public VMPAXSeatConf(PAXSeatConf? value)
    {
        Value = value;
        if (!value.HasValue)
        {
            Name = "None";
        }
        else
        {
            Name = value.ToString();
        }
    }
}
