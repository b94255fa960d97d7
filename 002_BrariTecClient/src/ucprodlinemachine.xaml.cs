/*
 * Machine tile in a production-line view. A button toggles a popup, and hovering asks the bound
 * VMDRProdLineMachine to redraw its connectors, highlighted on enter and normal on leave.
 */
using System;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace BrariTec.Client;

public partial class UCProdLineMachine : UserControl
{
    public UCProdLineMachine()
    {
        InitializeComponent();
    }

    private void ChangeRecipeButton_Clicked(object sender, EventArgs e)
    {
        // Each click flips the popup, so a second click closes it.
        this.Popup.IsOpen = !this.Popup.IsOpen;
    }

    private void UserControl_MouseEnter(object sender, MouseEventArgs e)
    {
        (this.DataContext as VMDRProdLineMachine).RedrawConnectors(true);
    }

    private void UserControl_MouseLeave(object sender, MouseEventArgs e)
    {
        (this.DataContext as VMDRProdLineMachine).RedrawConnectors(false);
    }
}
