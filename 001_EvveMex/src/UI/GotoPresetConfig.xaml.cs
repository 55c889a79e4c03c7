/*
 * Hosts the preset picker for a go-to-preset action. The constructor sets the starting Selection
 * from the action being edited, or else from the first preset, and SaveToXDocument turns the
 * current Selection into action XML.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;


using System.Xml.Linq;

using PluginSupport;
using EvveMex.Video;

using EvveMex.Actions;

namespace EvveMex.UI
{
	/// <summary>
	/// Interaction logic for GotoPresetConfig.xaml
	/// </summary>
	public partial class GotoPresetConfig : UserControl
	{
		#region Properties
		public List<int> Presets
		{
			get;
			set;
		}
		public int Selection
		{
			get;
			set;
		}
		#endregion

		public GotoPresetConfig(List<int> presets, GotoPresetAction actionSpec)
		{
			this.Presets = presets;
			if (actionSpec != null)
			{
				this.Selection = actionSpec.PresetId;
			}
			else
			{
				// With no action to edit, presets must hold at least one entry, since indexing 0
				// on an empty list throws ArgumentOutOfRangeException.
				this.Selection = this.Presets[0];
			}
			this.InitializeComponent();
		}

		#region Public Methods

		public XDocument SaveToXDocument()
		{
			return GotoPresetAction.GeneratePresetActionXml(Selection);
		}

		#endregion
    }
}
