using System;
using PluginSupport;
using PluginViews;

namespace EvveMex.Video
{
	using Enums = PluginSupport.Enums;

	public abstract class StateableBase
	{

		#region Constants
		private const int STATE_EXPIRATION_TIME = 30;
		#endregion

		public abstract short NamespaceId { get; }
		public abstract String DeviceConfig { get; }

		#region Instance State
		private Enums.DeviceStates _state = Enums.DeviceStates.Unknown;
		/// <summary>
		/// Starts already expired so the first NeedsStateRefresh call returns true.
		/// </summary>
		private DateTime _lastStateModified = DateTime.Now.AddSeconds(-STATE_EXPIRATION_TIME);
		private bool _initedFlag = false;

		abstract internal Enums.DeviceStates GetState();

		public Enums.DeviceStates State
		{
			set // always called in a thread safe context so no need for a lock
			{
				// The timestamp moves on every set, even when the state is unchanged, which delays
				// the next refresh.
				_lastStateModified = DateTime.Now;

				// The first assignment always raises StateChanged, even when it equals the initial
				// Unknown.
				if (_initedFlag && (_state == value))
				{
					// No change in state
					return;
				}
				_initedFlag = true;

				Enums.DeviceStates oldState = _state;
				_state = value;
				OnStateChanged(oldState, _state);
			}
			get
			{
				return _state;
			}
		}

		public event EventHandler<StateChangedEventArgs> StateChanged;

		public virtual void OnStateChanged(Enums.DeviceStates oldState, Enums.DeviceStates newState)
		{
			if (this.StateChanged != null)
			{
				this.StateChanged(
					this, new DeviceStateChangedEventArgs((short)oldState, (short)newState, this.NamespaceId, this.DeviceConfig));
			}
		}

		/// <summary>
		/// Helper funcion to see if this state needs refresh at this time, i.e. when the last
		/// state change is older than STATE_EXPIRATION_TIME seconds.
		/// </summary>
		/// <returns></returns>
		public bool NeedsStateRefresh()
		{
			// True once 30 seconds pass with no state assignment.
			return _lastStateModified.AddSeconds(STATE_EXPIRATION_TIME) < DateTime.Now;
		}

		#endregion
	}
}
