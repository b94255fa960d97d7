/*
 * Wraps a merchandise type for selection lists, with a display name and weight text chosen by
 * transport mode, and with a command that makes it the selected item of a parent control.
 */
using BrariTec.Api;
using System;

namespace BrariTec.Client
{
	public class VMMerchandiseType : BaseViewModel
	{
		private bool _isSelected;
		public bool IsSelected
		{
			get { return _isSelected;}
			set
			{
				_isSelected = value;
				OnPropertyChanged("IsSelected");
			}
		}
		private UCMerchandiseTypes _parent;
		public string TradingHallDisplayName { get; set; }
		public string WeightDisplay { get; set; }

		public BaseCommand SelectCommand { get; set; }

		public MerchandiseType MerchandiseType { get; set; }

		public VMMerchandiseType(MerchandiseType t)
		{
			MerchandiseType = t;
			SelectCommand = new BaseCommand(Select);
			// Cargo shows a per-unit weight and the plain name; other modes show a total weight
			// and the name with " contract" appended, for example "Oil contract".
			if (t.TransportationMode == MerchandiseTypeTransportationMode.Cargo)
			{
				WeightDisplay = "Unit weight: " + WeightConverter.Convert(t.WeightPerUnit);
				TradingHallDisplayName = MerchandiseType.Name;
			}
			else
			{
				WeightDisplay = "Weight: " + WeightConverter.Convert(t.WeightPerUnit);
				TradingHallDisplayName = MerchandiseType.Name + " contract";
			}
		}

		public void SetParentVM(UCMerchandiseTypes parent)
		{
			_parent = parent;
		}

		/// <summary>
		/// Does nothing until SetParentVM supplies a parent, and it never sets IsSelected itself.
		/// </summary>
		private void Select()
		{
			if (_parent != null)
			{
				_parent.SelectedMerchandiseType = this;
			}
		}
	}
}
