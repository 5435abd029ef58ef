/*
 * Mirrors the native licensing layer's enums and structs so pointers to them can be passed to and
 * filled by Module1 calls, and supplies the allocator whose blocks go back through ClmNative.Free.
 * Enum values count up from zero in declaration order, except NativeStateKind, whose Unknown is -1
 * so Draft is 0. Array results come back as a struct pointer plus a uint count, and nested arrays
 * of users, increments and borrowing users use the same pointer-and-count pairing.
 */
using System;
using System.Runtime.InteropServices;

namespace Bririvo.Licensing.Clm
{
    // The structs and enums of the native licensing layer (libclm), as ClmToNative writes and ClmToManaged reads them.
    // Strings are inline ANSI char arrays in the configuration structs and char* elsewhere; pointers are pointer-sized.
    internal enum NativeFulfillmentKind : int { Unknown, Trial, Shortcode, Emergency, ServedActivation, ServedOverdraftActivation, PublisherActivation, PublisherOverdraftActivation }

    internal enum NativeLicenseKind : int { Unknown, NodeLocked, Float, Enterprise, Dongle }

    internal enum NativeStateKind : int { Unknown = -1, Draft, Active, Inactive, Deployed, Obsolete, Test }

    internal enum NativeLicenseTransferFileState : int { Unknown, Prepared, RequestCreated, ResponseCreating, ResponseCreated, ResponseProcessed }

    internal enum NativeReason : int { Default, Rehost, Upgrade, Upsell, Renew, Any }

    internal enum NativeLicenseServerCommand : int { StartService, StopService, Reread, RereadSynch, WaitReread, ServiceRunning, ServiceStopped, QueryServerPort }

    /// <summary>
    /// These configuration structs declare only a total size and no fields, so a default instance
    /// on the stack reserves that many zeroed bytes for a native call to fill.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 1920)]
    internal struct NativeConf { }

    [StructLayout(LayoutKind.Explicit, Size = 144)]
    internal struct NativeConfJob { }

    [StructLayout(LayoutKind.Explicit, Size = 64)]
    internal struct NativeConfHeartbeat { }

    [StructLayout(LayoutKind.Explicit, Size = 140)]
    internal struct NativeConfSystemTimeSynchronization { }

    [StructLayout(LayoutKind.Explicit, Size = 12)]
    internal struct NativeConfGracefulHandling { }

    /// <summary>
    /// PlatformName is a native string; ClmLocal releases it with FreeFnpVersion once the version
    /// is converted.
    /// </summary>
    internal unsafe struct NativeFnpVersion
    {
        public int Major, Minor, Build, Revision, FnpBuild;
        public sbyte* PlatformName;
    }

    internal unsafe struct NativeUser
    {
        public sbyte* Name;
        public sbyte* Node;
        public int LicensesInUse;
    }

    /// <summary>
    /// Field for field the same as NativeUser, which lets ConvertBorrowingUsers treat an array of
    /// these as users.
    /// </summary>
    internal unsafe struct NativeBorrowingUser
    {
        public sbyte* Name;
        public sbyte* Node;
        public int LicensesInUse;
    }

    internal unsafe struct NativeFeatureInfo
    {
        public sbyte* FeatureName;
        public sbyte* FeatureVersion;
        public long ExpirationDate;
        public int Count, TotalLicensesInUse, FloatLicensesInUse, BorrowedLicensesInUse;
        public NativeUser* Users;
        public uint UserCount;
    }

    internal unsafe struct NativeActivatable
    {
        public int LicenseKind;
        public sbyte* ActivationId, EntitlementId, EntitlementDescription, ProductId, ProductVersion, Upgrade, Renew, Upsell;
        public int NumberOfCopies, NumberOfRemainingCopies, MaxOverdraft;
        public long ExpirationDate;
        public sbyte* VersionLimit;
        public int State;
        public sbyte* LicenseModel;
        public int AllowVirtual;
        public sbyte* OrderId;
        public long Queried;
        public long VersionDate;
    }

    internal unsafe struct NativeIncrement
    {
        public sbyte* FeatureName, FeatureVersion;
        public int Count;
        public long ExpirationDate, Issued, Start;
        public sbyte* Notice;
        public long Queried;
    }

    /// <summary>
    /// Increments and BorrowingUsers each point to an array whose length is in the count field
    /// right after it.
    /// </summary>
    internal unsafe struct NativeFulfillment
    {
        public uint TrustFlags;
        public int CountHybrid, CountHybridOverdraft, CountConcurrent, CountConcurrentOverdraft, CountActivatable, CountActivatableOverdraft, CountBorrowed;
        public sbyte* ProductId, ProductVersion, FulfillmentId, ActivationId, EntitlementId;
        public long ExpirationDate;
        public int IsDisabled;
        public int FulfillmentKind;
        public NativeIncrement* Increments;
        public uint IncrementCount;
        public NativeBorrowingUser* BorrowingUsers;
        public uint BorrowingUserCount;
        public sbyte* LicenseType, LicenseModel, Platform, HostName, SWVersion, VersionLimit, UrlFNOServices;
        public long Queried;
    }

    // The allocator of the native layer: what ClmNative.Allocate hands out is freed with ClmNative.Free.
    internal static unsafe class ClmNative
    {
        /// <summary>
        /// The size is raised to at least 1 so a zero request still yields a non-null block that
        /// Free can release; the loop clears only the requested bytes, so size 8 clears bytes 0 to
        /// 7 and size 0 clears none.
        /// </summary>
        internal static void* Allocate(uint size)
        {
            void* p = (void*)Marshal.AllocHGlobal((IntPtr)(long)Math.Max(size, 1u));
            for (uint i = 0; i < size; i++)
            {
                ((byte*)p)[i] = 0;
            }
            return p;
        }

        /// <summary>
        /// Null is ignored, so a result pointer the native call left unset can be passed here
        /// without a check.
        /// </summary>
        internal static void Free(void* p)
        {
            if (p != null)
            {
                Marshal.FreeHGlobal((IntPtr)p);
            }
        }
    }
}
