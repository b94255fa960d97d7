/*
 * Plain data row for one cash-flow line: its description, date, running balance, the amount split
 * into expense or income, and a sort position.
 */
using System;
using System.Windows;

using Newtonsoft.Json;
using BrariTec.Api;
using Telerik.Windows.Controls;

namespace BrariTec.Client
{
    public class BalanceLineVM : BaseViewModel
    {
        public string Description { get; set; }
        public decimal Balance { get; set; }
        public decimal Expense { get; set; }
        public decimal Income { get; set; }
        public DateTime Date { get; set; }
        public int Order { get; set; }
    }
}
