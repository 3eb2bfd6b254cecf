using UnityEngine;

/// <summary>
/// An application type.
/// </summary>
public enum AppType {
	/// <summary>
	/// Explicit values because each value stands for a platform pairing.
	/// </summary>
	GooglePlay_iOsFree = 0,
    Amazon_iOsFull     = 1
}

namespace ChartboostSDK {
/// <summary>
/// The possible error codes for a failed click.
/// </summary>
public enum CBClickError {
    UriInvalid = 0,
    UriUnrecognized,
    AgeGateFailure,
    Internal
}

/// <summary>
/// The kind of a custom level value.
/// </summary>
public enum CBLevelType {
    /// <summary>
    /// Values start at 1, so 0 is not a valid level type.
    /// </summary>
    HIGHEST_LEVEL_REACHED = 1,
    CURRENT_AREA          = 2,
    CHARACTER_LEVEL       = 3,
    OTHER_SEQUENTIAL      = 4,
    OTHER_NONSEQUENTIAL   = 5,
}

public enum CBStatusBarBehavior {
    Ignore,
    RespectButtons,
    Respect
}

} // End namespace ChartboostSDK
