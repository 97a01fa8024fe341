namespace Melvitor.EntitySystem.Networking
{
    /// <summary>
    /// Outcome of applying an uploaded sync; only Success is zero, so a nonzero value means the
    /// upload was rejected.
    /// </summary>
    public enum EntitySyncState
    {
        /// <summary>
        /// Success
        /// </summary>
        Success = 0,

        /// <summary>
        /// Uploader not found
        /// </summary>
        UploaderNotFound = 1,

        /// <summary>
        /// Entity not found
        /// </summary>
        EntityNotFound = 2,

        /// <summary>
        /// Component not found
        /// </summary>
        ComponentNotFound = 3,

        /// <summary>
        /// Processor mismatch
        /// </summary>
        HandlerMismatch = 4,
        /// <summary>
        /// Marks a sync rejected because it contains an error, which is kept separate from
        /// DataError.
        /// </summary>
        ContainsError = 5,

        /// <summary>
        /// Data error
        /// </summary>
        DataError = 6,

        /// <summary>
        /// Data version expired
        /// </summary>
        OldSequenceVersion = 7,
    }
}
