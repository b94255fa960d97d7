/*
 * Holds one week's date range plus an optional display label.
 */
using System;

namespace BrariTec.Client;

public class VMWeekFilter
{
    public DateTime StartDate { get; set; }
    public DateTime EndDate { get; set; }
    public string? Display { get; set; }
}
