/*
 * Integer-backed enums for the licensing layer, with explicit values on every member so each one
 * maps to a fixed number. The five marked [Flags] combine with bitwise OR, and each "All" or
 * "Fully" member equals the union of that enum's single bits. Callers test members with masks such
 * as (value & X) == X.
 */
using System;

namespace Bririvo.Licensing.Clm
{
    [Flags]
    public enum ClmCheckoutDup : int
    {
        /// <summary>
        /// None is the bit 16384, not zero, and lies outside All. So None | User is 16385, and None
        /// does not mean an empty set here.
        /// </summary>
        None = 16384,
        User = 1,
        Host = 2,
        Disp = 4,
        Id = 8,
        /// <summary>
        /// All is 15, which is User | Host | Disp | Id (1 + 2 + 4 + 8).
        /// </summary>
        All = 15,
        /// <summary>
        /// In two's complement, -1 has every bit set, so a mask test against Default matches every
        /// flag, None included. Compare Default by equality instead.
        /// </summary>
        Default = -1,
    }

    public enum ClmFactoryState : int
    {
        /// <summary>
        /// An unassigned field of this type reads as Uninitialized, because default is 0.
        /// </summary>
        Uninitialized = 0,
        LocalInitialized = 1,
        RemoteInitialized = 2,
    }

    public enum ClmFulfillmentKind : int
    {
        Unknown = 0,
        Trial = 1,
        Shortcode = 2,
        Emergency = 3,
        ServedActivation = 4,
        ServedOverdraftActivation = 5,
        PublisherActivation = 6,
        PublisherOverdraftActivation = 7,
    }

    public enum ClmLicenseKind : int
    {
        Unknown = 0,
        NodeLocked = 1,
        Float = 2,
        Enterprise = 3,
        Dongle = 4,
    }

    public enum ClmLicenseServerCommand : int
    {
        StartServiceW = 0,
        StopService = 1,
        Reread = 2,
        RereadSynch = 3,
        WaitReread = 4,
        ServiceRunning = 5,
        ServiceStopped = 6,
        QueryServerPort = 7,
    }

    public enum ClmLicenseServerLogKind : int
    {
        /// <summary>
        /// Only the error members are negative, so a value below zero marks an error entry.
        /// </summary>
        ErrorTimestampWindback24h = -102,
        ErrorTimestampWindback = -101,
        Error_checkout = -100,
        Unknown = 0,
        Startup = 1,
        Shutdown = 2,
        Userdown = 10,
        Checkout = 100,
        Upgrade = 101,
        Checkin = 102,
    }

    public enum ClmLicenseTransferFileState : int
    {
        Unknown = 0,
        Prepared = 1,
        RequestCreated = 2,
        ResponseCreating = 3,
        ResponseCreated = 4,
        ResponseProcessed = 5,
    }

    [Flags]
    public enum ClmOperation : int
    {
        None = 0,
        Activate = 1,
        Upgrade = 2,
        Return = 4,
        ActivateASR = 8,
        ResetASR = 16,
        Borrow = 32,
        ReturnBorrowed = 64,
        Checkout = 128,
        /// <summary>
        /// All is 255, the union of the eight single bits 1 through 128.
        /// </summary>
        All = 255,
    }

    [Flags]
    public enum ClmQueryLicenseServerLogContent : int
    {
        None = 0,
        User = 1,
        Feature = 2,
        Aid = 4,
        Eid = 8,
        Error = 16,
        /// <summary>
        /// All is 31, which is 1 + 2 + 4 + 8 + 16.
        /// </summary>
        All = 31,
    }

    public enum ClmReason : int
    {
        Default = 0,
        Rehost = 1,
        Upgrade = 2,
        Upsell = 3,
        Renew = 4,
        Any = 5,
    }

    public enum ClmSignalKind : int
    {
        VerifyActivationsDone = 0,
        NewActivatables = 1,
        DestroyedFulfillments = 2,
        PendingFeaturesCheckedIn = 3,
        VerifySupportFeatureDone = 4,
        SupportFeatureUpdated = 5,
        DefaultJobReinitialized = 6,
        SystemTimeVerified = 7,
        SystemTimeUpdated = 8,
        TrustedStorageModified = 9,
        GracePeriodEntered = 10,
        GracePeriodRecovered = 11,
        GracePeriodElapsed = 12,
        GracePeriodReset = 13,
        VerifyGracePeriod = 14,
    }

    public enum ClmStateKind : int
    {
        /// <summary>
        /// Unknown is -1, so default(ClmStateKind) is Draft, not Unknown.
        /// </summary>
        Unknown = -1,
        Draft = 0,
        Active = 1,
        Inactive = 2,
        Deployed = 3,
        Obsolete = 4,
        Test = 5,
    }

    [Flags]
    public enum ClmTrust : int
    {
        None = 0,
        Restore = 1,
        Host = 2,
        Time = 4,
        /// <summary>
        /// Fully is 7, which is Restore | Host | Time.
        /// </summary>
        Fully = 7,
    }

    [Flags]
    public enum ClmVerifyInternetConnectionOptions : int
    {
        None = 0,
        ResolveHostName = 1,
        Ping = 2,
        OpenRemotePort = 4,
        HttpRequest = 8,
        CheckProxySetting = 16,
        /// <summary>
        /// All is 31, the union of the five checks.
        /// </summary>
        All = 31,
    }
}
