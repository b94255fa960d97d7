/*
 * Tab of recipe lines whose recipe is supplied by the parent through the VMRecipe dependency
 * property, so it can be data-bound.
 */
using System.Windows;
using System.Windows.Controls;

namespace BrariTec.Client;

public partial class UCRecipeTabLines : UserControl
{
    public VMRecipe VMRecipe
    {
        get => (VMRecipe)GetValue(VMRecipeProperty);
        set => SetValue(VMRecipeProperty, value);
    }

    /// <summary>
    /// The registration has no default value and no change callback.
    /// </summary>
    public static readonly DependencyProperty VMRecipeProperty = DependencyProperty.Register("VMRecipe", typeof(VMRecipe), typeof(UCRecipeTabLines));

    public UCRecipeTabLines()
    {
        InitializeComponent();
    }
}
