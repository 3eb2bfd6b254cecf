namespace Analytics {
/// <summary>
/// User gender used for aggregating user statistics.
/// </summary>
public enum UserGender {
    /// <summary>
    /// Zero is the default when no gender is set.
    /// </summary>
    None = 0, 
    Male = 1,
    Female = 2
}


/// <summary>
/// The severity of a log message.
/// </summary>
public enum LogLevel {
    None = 0,        // None.
    /// <summary>
    /// Each level below includes the levels above it, CriticalOnly being the narrowest.
    /// </summary>
    CriticalOnly,    // Events that affect the primary feature of the app, logging failure, startup failure, app crash, etc.
    Debug,           // Events that could help diagnose a problem, including CriticalOnly.
    All,             // Events that add minor value to the app, like logging badge taps, button taps, etc. Includes Critical and Debug events.
}


/// <summary>
/// The result of recording an event.
/// </summary>
public enum EventRecordStatus {
    /// <summary>
    /// Zero is failure, so a default value reads as a failed recording.
    /// </summary>
    Failed                 = 0,    // Failed to record event.
    Recorded               = 1,    // Event recorded successfully.
    UniqueCountExceeded    = 2,    // Unique count limit exceeded.
    ParamsCountExceeded    = 3,    // Params count limit exceeded.
    LogCountExceeded       = 4,    // Log count limit exceeded.
    LoggingDelayed         = 5     // Logging delayed.
}
}
