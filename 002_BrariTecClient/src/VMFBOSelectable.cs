/*
 * Wraps one FBO with a selection flag for the list in VMFBOLogisticQuery; each IsSelected change,
 * whether bulk, loaded or from the user, makes the owner recompute its visibility flags.
 */
using BrariTec.Api;

namespace BrariTec.Client;

public class VMFBOSelectable : BaseViewModel
{
    public bool IsSelected
    {
        get => _isSelected;
        set
        {
            _isSelected = value;
            OnPropertyChanged("IsSelected");
        }
    }

    public Api.FBO FBO { get; set; }

    private bool _isSelected;
    private VMFBOLogisticQuery _mainVM;

    public VMFBOSelectable(VMFBOLogisticQuery mainVM, Api.FBO fbo)
    {
        FBO = fbo;
        _mainVM = mainVM;
    }

    protected override void OnPropertyChanged(string? propertyName)
    {
        base.OnPropertyChanged(propertyName);

        if (propertyName == "IsSelected")
        {
            _mainVM.UpdateBools();
        }
    }
}
