/*
 * Enumerations with fixed integer values: a choice between webview and fast-app-switch share
 * dialogs, and Chartboost click errors, level types and status bar behaviors. Level types start at
 * 1.
 */
namespace NativeDialogModes
{
	/// <summary>
	/// Choice of native dialogs.
	/// </summary>
	public enum eModes {
		WEBVIEW_DIALOG_MODE				= 0,
		FAST_APP_SWITCH_SHARE_DIALOG	= 1
	}
}

namespace ChartboostSDK
{
	public enum CBClickError
	{
	    UriInvalid = 0,
	    UriUnrecognized = 1,
	    AgeGateFailure = 2,
	    Internal = 3,
	}
	
	public enum CBLevelType {
		HIGHEST_LEVEL_REACHED = 1,
		CURRENT_AREA = 2,
		CHARACTER_LEVEL = 3,
		OTHER_SEQUENTIAL = 4,
		OTHER_NONSEQUENTIAL = 5
	}
	
	public enum CBStatusBarBehavior
	{
	    Ignore = 0,
	    RespectButtons = 1,
	    Respect = 2,
	}
}
