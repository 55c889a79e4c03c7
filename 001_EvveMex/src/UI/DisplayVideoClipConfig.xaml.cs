/*
 * Edits the event time and the pre- and post-event seconds of a clip action and turns them back
 * into XML. A local-time picker drives a UTC picker, and the UTC value is what ToXml saves.
 */
using System;
using System.Xml.Linq;

using System.Windows.Controls;
using EvveMex.Actions;

namespace EvveMex.UI
{
  /// <summary>
  /// Interaction logic for DisplayVideoClipConfig.xaml
  /// </summary>
  public partial class DisplayVideoClipConfig : UserControl
  {
    public XDocument ToXml
    {
      get
      {
        // Uses the UTC picker; the numeric values are cast to int, dropping any fraction.
        DisplayVideoClipAction action = new DisplayVideoClipAction(_dateTimePickerGMT.Value, (int)_numPreRecordTime.Value, (int)_numPostRecordTime.Value);
        return action.ToXml();           
      }
    }

    public DisplayVideoClipConfig(DisplayVideoClipAction actionSpec)
    {
      InitializeComponent();

      if (actionSpec != null)
      {
        // Initialize form with client config
        _dateTimePickerLocal.Value = actionSpec.RetrievalTime.ToLocalTime();
        // A negative stored value shows as 30, the same fallback RetrieveClip uses.
        _numPreRecordTime.Value = actionSpec.PreEvent >= 0 ? actionSpec.PreEvent : 30;
        _numPostRecordTime.Value = actionSpec.PostEvent >= 0 ? actionSpec.PostEvent : 30;
      }

      // Attached after the initial values are set, so the next line syncs the UTC picker once by
      // hand.
      _dateTimePickerLocal.ValueChanged += _dateTimePickerLocal_ValueChanged;
      _dateTimePickerGMT.Value = _dateTimePickerLocal.Value.ToUniversalTime();
    }

    void _dateTimePickerLocal_ValueChanged(object sender, EventArgs e)
    {
      _dateTimePickerGMT.Value = _dateTimePickerLocal.Value.ToUniversalTime();
    }

  }
}
