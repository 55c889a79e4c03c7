/*
 * Gives a camera access to its presets through a recorder interface, using the camera config's
 * index. The preset list is fetched lazily and then cached. Each fetch and each preset move is
 * wrapped in its own start and stop session.
 */
using System;
using System.Collections.Generic;
using System.Linq;


namespace EvveMex.Video
{
    /// <summary>
    /// Represents a video camera whose presets are driven through its recorder
    /// </summary>
    class BrabeNiaCamera : VideoCamera
    {
        private BrabeNiaCameraConfig _config;
        private IRecorderPresets _recorder;

        private List<int> _Presets;

        public BrabeNiaCamera(BrabeNiaCameraConfig config, IRecorderPresets irecorder)
        {
            _config = config;
            _recorder = irecorder;
        }

        #region Properties
        public List<int> Presets
        {
            get
            {
                // If the recorder returns a null list, _Presets stays null. The getter then
                // returns null and tries the fetch again on the next read.
                if (_Presets == null)
                {
                    _recorder.StartSession(_config.Index);

                    Array list;
                    _recorder.GetPresetList(_config.Index, out list);

                    _recorder.StopSession(_config.Index);

                    if (list != null)
                    {
                        // OfType keeps only the int entries of the returned Array and drops any
                        // others.
                        _Presets = new List<int>(list.OfType<int>());
                    }
                }
                return _Presets;
            }
        }
        #endregion
        #region Public Methods

        public void GotoPreset(int presetID)
        {
            // Each move opens and closes its own session, so no session stays open between calls.
            _recorder.StartSession(_config.Index);
            _recorder.RunPreset(_config.Index, presetID);
            _recorder.StopSession(_config.Index);
        }

        #endregion
    }
}
