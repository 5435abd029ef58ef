/*
 * Turns data handed back by the native licensing layer into managed objects. The switch-based enum
 * converters map each native value to the managed member of the same name and throw
 * ArgumentOutOfRangeException on anything else. The bit-field converters only mask or reinterpret.
 * Pointer converters read a native struct, either through typed fields or through fixed byte
 * offsets, and all but ConvertFnpVersion return null for a null pointer. Array converters walk a
 * pointer and a count and call the single-item converter for each element. ConvertConf passes
 * embedded blocks at fixed offsets to the job, heartbeat, time-synchronization and
 * graceful-handling converters, and ConvertEntitlements builds on ConvertFulfillments and then
 * groups the results by entitlement ID.
 */
using System;

namespace Bririvo.Licensing.Clm
{
    internal sealed partial class ClmToManaged
    {
        /// <summary>
        /// Maps each native license kind to the managed member with the same name, one case per
        /// member. Any other value falls to the default branch, which throws with the raw integer
        /// in the message so an unmapped value can still be identified.
        /// </summary>
        internal static ClmLicenseKind ConvertLicenseKind(NativeLicenseKind kind)
        {
            switch (kind)
            {
                case NativeLicenseKind.Unknown:
                    {
                        return ClmLicenseKind.Unknown;
                    }

                case NativeLicenseKind.NodeLocked:
                    {
                        return ClmLicenseKind.NodeLocked;
                    }

                case NativeLicenseKind.Float:
                    {
                        return ClmLicenseKind.Float;
                    }

                case NativeLicenseKind.Enterprise:
                    {
                        return ClmLicenseKind.Enterprise;
                    }

                case NativeLicenseKind.Dongle:
                    {
                        return ClmLicenseKind.Dongle;
                    }

                default:
                    {
                        throw new ArgumentOutOfRangeException("licenseKind", "Unknown fulfillmentKind: " + ((int)kind).ToString());
                    }
            }
        }

        /// <summary>
        /// Same one-to-one mapping for fulfillment kinds, with eight named cases.
        /// ConvertFulfillment calls it, so an unmapped native value makes the whole fulfillment
        /// conversion throw.
        /// </summary>
        internal static ClmFulfillmentKind ConvertFulfillmentKind(NativeFulfillmentKind kind)
        {
            switch (kind)
            {
                case NativeFulfillmentKind.Unknown:
                    {
                        return ClmFulfillmentKind.Unknown;
                    }

                case NativeFulfillmentKind.Trial:
                    {
                        return ClmFulfillmentKind.Trial;
                    }

                case NativeFulfillmentKind.Shortcode:
                    {
                        return ClmFulfillmentKind.Shortcode;
                    }

                case NativeFulfillmentKind.Emergency:
                    {
                        return ClmFulfillmentKind.Emergency;
                    }

                case NativeFulfillmentKind.ServedActivation:
                    {
                        return ClmFulfillmentKind.ServedActivation;
                    }

                case NativeFulfillmentKind.ServedOverdraftActivation:
                    {
                        return ClmFulfillmentKind.ServedOverdraftActivation;
                    }

                case NativeFulfillmentKind.PublisherActivation:
                    {
                        return ClmFulfillmentKind.PublisherActivation;
                    }

                case NativeFulfillmentKind.PublisherOverdraftActivation:
                    {
                        return ClmFulfillmentKind.PublisherOverdraftActivation;
                    }

                default:
                    {
                        throw new ArgumentOutOfRangeException("fulfillmentKind", "Unknown fulfillmentKind: " + ((int)kind).ToString());
                    }
            }
        }

        /// <summary>
        /// Reinterprets the native unsigned flag word as the managed enum. The uint is cast to int
        /// first, so in an unchecked context the bit pattern is kept: a value with the top bit set,
        /// such as 0x80000000, becomes int.MinValue rather than failing.
        /// </summary>
        internal static ClmTrust ConvertTrust(uint trust)
        {
            return ((ClmTrust)(int)trust);
        }

        /// <summary>
        /// Plain cast with no checking, so it relies on the native and managed enums sharing
        /// numeric values; any unlisted value passes through unchanged.
        /// </summary>
        internal static ClmLicenseTransferFileState ConvertLicenseTransferFileState(NativeLicenseTransferFileState state)
        {
            return ((ClmLicenseTransferFileState)state);
        }

        /// <summary>
        /// Maps the seven native state kinds to their managed namesakes. Any other value throws,
        /// which aborts ConvertActivatable for the whole record.
        /// </summary>
        internal static ClmStateKind ConvertStateKind(NativeStateKind kind)
        {
            switch (kind)
            {
                case NativeStateKind.Unknown:
                    {
                        return ClmStateKind.Unknown;
                    }

                case NativeStateKind.Draft:
                    {
                        return ClmStateKind.Draft;
                    }

                case NativeStateKind.Active:
                    {
                        return ClmStateKind.Active;
                    }

                case NativeStateKind.Inactive:
                    {
                        return ClmStateKind.Inactive;
                    }

                case NativeStateKind.Deployed:
                    {
                        return ClmStateKind.Deployed;
                    }

                case NativeStateKind.Obsolete:
                    {
                        return ClmStateKind.Obsolete;
                    }

                case NativeStateKind.Test:
                    {
                        return ClmStateKind.Test;
                    }

                default:
                    {
                        throw new ArgumentOutOfRangeException("stateKind", "Unknown stateKind: " + ((int)kind).ToString());
                    }
            }
        }

        /// <summary>
        /// Keeps only bits 0 to 3 and bit 14 (mask 0x400F) of the native duplication value and
        /// drops the rest; for example 0x4013 becomes 0x4003. ClmToNative.ConvertCheckoutDup
        /// applies the same mask, so a round trip keeps exactly these bits.
        /// </summary>
        internal static ClmCheckoutDup ConvertCheckoutDup(int dup)
        {
            return ((ClmCheckoutDup)(dup & 0x400F));
        }

        /// <summary>
        /// Keeps the low eight bits only, so 0x1FF becomes 0xFF. ConvertConf passes it a single
        /// byte read from offset 790, so on that path the mask removes nothing.
        /// </summary>
        internal static ClmOperation ConvertOperation(uint operation)
        {
            return ((ClmOperation)(int)(operation & 0xFF));
        }

        /// <summary>
        /// Reads a heartbeat block by offset: +4 verify flag, +8 initial delay, +12 period, +16 a
        /// 16-byte product string and +32 a 32-byte entitlement string, 64 bytes in all. Offset 0
        /// is not read; ClmToNative.ConvertHeartbeat writes its explicitly-set flag there. A null
        /// pointer returns null.
        /// </summary>
        internal static unsafe ConfHeartbeat ConvertHeartbeat(NativeConfHeartbeat* psrc)
        {
            unsafe
            {
                ConfHeartbeat dst = default;
                if (psrc == null)
                {
                    return null;
                }
                dst = new ConfHeartbeat();
                // Only the exact value 1 counts as true, so 2 or -1 give false, unlike the nonzero
                // tests used elsewhere in this class.
                dst.VerifyActivated = *(int*)((byte*)psrc + 4) == 1;
                // The stored ints are reinterpreted as uint, so a stored -1 reads as 4294967295.
                dst.InitialDelay = (uint)*(int*)((byte*)psrc + 8);
                dst.Period = (uint)*(int*)((byte*)psrc + 12);
                {
                    if ((byte*)psrc + 16 != null)
                    {
                        // The string is read up to its terminating NUL. Nothing here limits the
                        // read to the 16-byte field, so the native side must terminate it within
                        // the field.
                        dst.Product = new string((sbyte*)psrc + 16);
                    }
                }
                {
                    if ((byte*)psrc + 32 != null)
                    {
                        dst.EntitlementId = new string((sbyte*)psrc + 32);
                    }
                }
                return dst;
            }
        }

        /// <summary>
        /// Unlike the other pointer converters, this one never returns null. A null pointer yields
        /// a freshly constructed ClmFnpVersion with no fields copied, and a non-null pointer has
        /// its numeric fields copied by name.
        /// </summary>
        internal static unsafe ClmFnpVersion ConvertFnpVersion(NativeFnpVersion* psrc)
        {
            unsafe
            {
                ClmFnpVersion dst = default;
                dst = new ClmFnpVersion();
                if (psrc != null)
                {
                    dst.Major = psrc->Major;
                    dst.Minor = psrc->Minor;
                    dst.Build = psrc->Build;
                    dst.Revision = psrc->Revision;
                    dst.FnpBuild = psrc->FnpBuild;
                    // A missing platform name becomes an empty string rather than null.
                    dst.PlatformName = (psrc->PlatformName != null) ? new string(psrc->PlatformName) : string.Empty;
                }
                return dst;
            }
        }

        /// <summary>
        /// Reads the 140-byte time-synchronization block: +0 initial delay, +4 period and +8
        /// maximum difference, each reinterpreted from int to uint, followed by a 128-byte
        /// NUL-terminated time server name at +12.
        /// </summary>
        internal static unsafe ConfSystemTimeSynchronization ConvertSystemTimeSynchronization(NativeConfSystemTimeSynchronization* psrc)
        {
            unsafe
            {
                ConfSystemTimeSynchronization dst = default;
                if (psrc == null)
                {
                    return null;
                }
                dst = new ConfSystemTimeSynchronization();
                dst.InitialDelay = (uint)*(int*)psrc;
                dst.Period = (uint)*(int*)((byte*)psrc + 4);
                dst.MaxDifference = (uint)*(int*)((byte*)psrc + 8);
                {
                    if ((byte*)psrc + 12 != null)
                    {
                        dst.TimeServer = new string((sbyte*)psrc + 12);
                    }
                }
                return dst;
            }
        }

        /// <summary>
        /// Reads a 12-byte block of three ints as uint: grace period at +0, reset time at +4 and
        /// the don't-decrement value at +8. The assignments run out of memory order, but each one
        /// reads its own offset.
        /// </summary>
        internal static unsafe ConfGracefulHandling ConvertGracefulHandling(NativeConfGracefulHandling* psrc)
        {
            unsafe
            {
                ConfGracefulHandling dst = default;
                if (psrc == null)
                {
                    return null;
                }
                dst = new ConfGracefulHandling();
                dst.GracePeriodResetTimeInSeconds = (uint)*(int*)((byte*)psrc + 4);
                dst.GracePeriodTimeInSeconds = (uint)*(int*)psrc;
                dst.DontDecrementImmediately = (uint)*(int*)((byte*)psrc + 8);
                return dst;
            }
        }

        /// <summary>
        /// Reads the 144-byte job block: a 12-byte default feature version string at +0, the
        /// checkout duplication int at +12 masked through ConvertCheckoutDup, and a 128-byte host
        /// list string at +16.
        /// </summary>
        internal static unsafe ConfJob ConvertJob(NativeConfJob* psrc)
        {
            unsafe
            {
                ConfJob dst = default;
                if (psrc == null)
                {
                    return null;
                }
                dst = new ConfJob();
                {
                    if (psrc != null)
                    {
                        dst.DefaultFeatureVersion = new string((sbyte*)psrc);
                    }
                }
                dst.DefaultCheckOutDuplication =
                ConvertCheckoutDup(*(int*)((byte*)psrc + 12));
                {
                    if ((byte*)psrc + 16 != null)
                    {
                        dst.LocalLicenseServerHosts = new string((sbyte*)psrc + 16);
                    }
                }
                return dst;
            }
        }

        /// <summary>
        /// Reads the 1920-byte native configuration by fixed offsets that must match
        /// ClmToNative.ConvertConf exactly; shifting one offset misreads every later field.
        /// Embedded blocks are passed to their converters by address, so those pointers are never
        /// null here and each converter returns an object.
        /// </summary>
        internal static unsafe Conf ConvertConf(NativeConf* psrc)
        {
            unsafe
            {
                Conf dst = default;
                if (psrc == null)
                {
                    return null;
                }
                dst = new Conf();
                {
                    dst.AppProduct = new string((sbyte*)psrc);
                }
                {
                    dst.AppVersion = new string((sbyte*)psrc + 16);
                }
                // The eight-byte value at +144 is the slot ClmToNative fills with seconds since
                // 1970. It is passed to the long overload of ConvertDateTime.
                dst.AppBuildDate = ConvertDateTime(*(long*)((byte*)psrc + 144));
                {
                    // AppLanguage occupies only 3 bytes (152 to 154), room for two characters and
                    // the NUL. AppSupportFeature starts right after it at the unaligned offset
                    // 155, so the layout is byte-packed here.
                    dst.AppLanguage = new string((sbyte*)psrc + 152);
                }
                {
                    dst.AppSupportFeature = new string((sbyte*)psrc + 155);
                }
                // Any nonzero int at +188 counts as true.
                dst.SkipSupportFeatureVerificaton = *(int*)((byte*)psrc + 188) != 0;
                {
                    dst.UrlFNOServices = new string((sbyte*)psrc + 192);
                }
                {
                    dst.UrlSAPServices = new string((sbyte*)psrc + 320);
                }
                {
                    dst.ServiceCredential = new string((sbyte*)psrc + 448);
                }
                dst.RequestTimeout = *(int*)((byte*)psrc + 512);
                {
                    dst.Proxy = new string((sbyte*)psrc + 516);
                }
                // The job block is embedded at +644 and spans 144 bytes, up to 788.
                dst.DefaultJob =
                ConvertJob((NativeConfJob*)((byte*)psrc + 644));
                // A two-byte count sits at 788, followed by a single operations byte at 790 that
                // is widened to uint before masking.
                dst.DefaultBorrowingNumberOfDays = *(ushort*)((byte*)psrc + 788);
                dst.VMPermittedOperations =
            ConvertOperation((uint)*((byte*)psrc + 790));
                {
                    // A 257-byte string field runs from 791 to 1048, where the first heartbeat
                    // block begins.
                    dst.RegKeyProductDescriptions = new string((sbyte*)psrc + 791);
                }
                // Heartbeat blocks are 64 bytes each: 1048 to 1112 and 1112 to 1176 here, and a
                // third at 1328 to 1392 below.
                dst.HeartbeatVerifyActivations =
        ConvertHeartbeat((NativeConfHeartbeat*)((byte*)psrc + 1048));
                dst.HeartbeatVerifyPendingFeatures =
        ConvertHeartbeat((NativeConfHeartbeat*)((byte*)psrc + 1112));
                // Time synchronization fills 1176 to 1316 (three ints plus a 128-byte name), and
                // graceful handling fills the 12 bytes from 1316 to 1328 after it.
                dst.SystemTimeSynchronization =
                ConvertSystemTimeSynchronization((NativeConfSystemTimeSynchronization*)((byte*)psrc + 1176));
                dst.GracefulHandling =
                    ConvertGracefulHandling((NativeConfGracefulHandling*)((byte*)psrc + 1316));
                dst.HeartbeatVerifyGracePeriod =
        ConvertHeartbeat((NativeConfHeartbeat*)((byte*)psrc + 1328));
                {
                    // The last field takes 528 bytes from 1392 and ends at 1920, the total size
                    // ClmToNative allocates.
                    dst.LoggingPath = new string((sbyte*)psrc + 1392);
                }
                return dst;
            }
        }

        /// <summary>
        /// Walks srcNum consecutive NativeUser records starting at psrc and converts each with
        /// ConvertUser. A null pointer gives null even when srcNum is nonzero, and a valid pointer
        /// with srcNum 0 gives an empty Users collection. The count is used as given, so it must
        /// not exceed the native array length.
        /// </summary>
        internal static unsafe Users ConvertUsers(NativeUser* psrc, uint srcNum)
        {
            unsafe
            {
                uint i;
                Users dst = default;
                if (psrc == null)
                {
                    return null;
                }
                dst = new Users();
                i = 0;
                while (i < srcNum)
                {
                    // Pointer arithmetic steps by sizeof(NativeUser), so i = 2 addresses the third
                    // record, not the third byte.
                    NativeUser* nativeUser = psrc + i;
                    User user = ConvertUser(nativeUser);
                    dst.Add(user);
                    i = i + 1;
                }
                return dst;
            }
        }

        /// <summary>
        /// Copies one feature record. String fields are set only for non-null pointers and
        /// otherwise keep the FeatureInfo defaults. Users come from the nested pointer and count
        /// through ConvertUsers, so a null user pointer leaves Users null.
        /// </summary>
        internal static unsafe FeatureInfo ConvertFeatureInfo(NativeFeatureInfo* psrc)
        {
            unsafe
            {
                FeatureInfo dst = default;
                if (psrc == null)
                {
                    return null;
                }
                dst = new FeatureInfo();
                {
                    if (psrc->FeatureName != null)
                    {
                        dst.FeatureName = new string(psrc->FeatureName);
                    }
                }
                {
                    if (psrc->FeatureVersion != null)
                    {
                        dst.FeatureVersion = new string(psrc->FeatureVersion);
                    }
                }
                dst.ExpirationDate = ConvertDateTime(psrc->ExpirationDate);
                dst.Count = psrc->Count;
                dst.TotalLicensesInUse = psrc->TotalLicensesInUse;
                dst.FloatLicensesInUse = psrc->FloatLicensesInUse;
                dst.BorrowedLicensesInUse = psrc->BorrowedLicensesInUse;
                dst.Users =
                ConvertUsers(psrc->Users, psrc->UserCount);
                return dst;
            }
        }

        /// <summary>
        /// Same array walk as ConvertUsers, applied to feature records: null for a null pointer and
        /// an empty collection for a zero count.
        /// </summary>
        internal static unsafe FeatureInfos ConvertFeatureInfos(NativeFeatureInfo* psrc, uint srcNum)
        {
            unsafe
            {
                uint i;
                FeatureInfos dst;
                FeatureInfo featureInfo;
                if (psrc == null)
                {
                    dst = null;
                }
                else
                {
                    dst = new FeatureInfos();
                    i = 0;
                    while (i < srcNum)
                    {
                        NativeFeatureInfo* nativeFeatureInfo = psrc + i;
                        featureInfo = ConvertFeatureInfo(nativeFeatureInfo);
                        dst.Add(featureInfo);
                        i = i + 1;
                    }
                }
                return dst;
            }
        }

        /// <summary>
        /// Copies one activatable record. Both enum fields pass through their switch converters, so
        /// an unknown license kind or state throws, and inside ConvertActivatables that stops the
        /// whole batch. Null string pointers leave the managed property at its default.
        /// </summary>
        internal static unsafe Activatable ConvertActivatable(NativeActivatable* psrc)
        {
            unsafe
            {
                Activatable dst = default;
                if (psrc == null)
                {
                    return null;
                }
                dst = new Activatable();
                dst.LicenseKind = ConvertLicenseKind((NativeLicenseKind)(psrc->LicenseKind));
                {
                    if (psrc->ActivationId != null)
                    {
                        dst.ActivationId = new string(psrc->ActivationId);
                    }
                }
                {
                    if (psrc->EntitlementId != null)
                    {
                        dst.EntitlementId = new string(psrc->EntitlementId);
                    }
                }
                {
                    if (psrc->EntitlementDescription != null)
                    {
                        dst.EntitlementDescription = new string(psrc->EntitlementDescription);
                    }
                }
                {
                    if (psrc->ProductId != null)
                    {
                        dst.ProductId = new string(psrc->ProductId);
                    }
                }
                {
                    if (psrc->ProductVersion != null)
                    {
                        dst.ProductVersion = new string(psrc->ProductVersion);
                    }
                }
                {
                    if (psrc->Upgrade != null)
                    {
                        dst.Upgrade = new string(psrc->Upgrade);
                    }
                }
                {
                    if (psrc->Renew != null)
                    {
                        dst.Renew = new string(psrc->Renew);
                    }
                }
                {
                    if (psrc->Upsell != null)
                    {
                        dst.Upsell = new string(psrc->Upsell);
                    }
                }
                dst.NumberOfCopies = psrc->NumberOfCopies;
                dst.NumberOfRemainingCopies = psrc->NumberOfRemainingCopies;
                dst.MaxOverdraft = psrc->MaxOverdraft;
                dst.ExpirationDate = ConvertDateTime(psrc->ExpirationDate);
                {
                    if (psrc->VersionLimit != null)
                    {
                        dst.VersionLimit = new string(psrc->VersionLimit);
                    }
                }
                dst.State = ConvertStateKind((NativeStateKind)(psrc->State));
                {
                    if (psrc->LicenseModel != null)
                    {
                        dst.LicenseModel = new string(psrc->LicenseModel);
                    }
                }
                {
                    if (psrc->OrderId != null)
                    {
                        dst.OrderId = new string(psrc->OrderId);
                    }
                }
                // Queried is assigned the Value of the converted date rather than the converted
                // date itself, unlike ExpirationDate and VersionDate.
                dst.Queried =
                ConvertDateTime(psrc->Queried).Value;
                // Nonzero means true.
                dst.AllowVirtual = psrc->AllowVirtual != 0;
                dst.VersionDate = ConvertDateTime(psrc->VersionDate);
                return dst;
            }
        }

        /// <summary>
        /// Array walk over native activatables: a null pointer gives null, a zero count gives an
        /// empty list, and an exception from any element stops the whole conversion.
        /// </summary>
        internal static unsafe Activatables ConvertActivatables(NativeActivatable* psrc, uint srcNum)
        {
            unsafe
            {
                uint i;
                Activatables dst = default;
                if (psrc == null)
                {
                    return null;
                }
                dst = new Activatables();
                i = 0;
                while (i < srcNum)
                {
                    NativeActivatable* nativeActivatable = psrc + i;
                    Activatable activatable = ConvertActivatable(nativeActivatable);
                    dst.Add(activatable);
                    i = i + 1;
                }
                return dst;
            }
        }

        /// <summary>
        /// Copies one increment record. Name, version and notice are set only when their pointers
        /// are non-null, the count is copied directly, and four timestamps go through
        /// ConvertDateTime, with Queried taken through Value as in ConvertActivatable.
        /// </summary>
        internal static unsafe Increment ConvertIncrement(NativeIncrement* psrc)
        {
            unsafe
            {
                Increment dst = default;
                if (psrc == null)
                {
                    return null;
                }
                dst = new Increment();
                {
                    if (psrc->FeatureName != null)
                    {
                        dst.FeatureName = new string(psrc->FeatureName);
                    }
                }
                {
                    if (psrc->FeatureVersion != null)
                    {
                        dst.FeatureVersion = new string(psrc->FeatureVersion);
                    }
                }
                dst.Count = psrc->Count;
                dst.ExpirationDate = ConvertDateTime(psrc->ExpirationDate);
                dst.Issued = ConvertDateTime(psrc->Issued);
                dst.Start = ConvertDateTime(psrc->Start);
                {
                    if (psrc->Notice != null)
                    {
                        dst.Notice = new string(psrc->Notice);
                    }
                }
                dst.Queried =
                ConvertDateTime(psrc->Queried).Value;
                return dst;
            }
        }

        /// <summary>
        /// Array walk over native increments, with the same null and zero-count rules as the other
        /// collection converters.
        /// </summary>
        internal static unsafe Increments ConvertIncrements(NativeIncrement* psrc, uint srcNum)
        {
            unsafe
            {
                uint i;
                Increments dst;
                Increment increment;
                if (psrc == null)
                {
                    dst = null;
                }
                else
                {
                    dst = new Increments();
                    i = 0;
                    while (i < srcNum)
                    {
                        NativeIncrement* nativeIncrement = psrc + i;
                        increment = ConvertIncrement(nativeIncrement);
                        dst.Add(increment);
                        i = i + 1;
                    }
                }
                return dst;
            }
        }

        /// <summary>
        /// Copies one fulfillment record, including its nested increments and borrowing users, each
        /// read from its own pointer and count. The fulfillment kind goes through the switch
        /// converter and throws on an unmapped value, while the trust flags are only reinterpreted
        /// and never throw.
        /// </summary>
        internal static unsafe Fulfillment ConvertFulfillment(NativeFulfillment* psrc)
        {
            unsafe
            {
                Fulfillment dst = default;
                if (psrc == null)
                {
                    return null;
                }
                dst = new Fulfillment();
                dst.TrustFlags = ConvertTrust(psrc->TrustFlags);
                dst.CountHybrid = psrc->CountHybrid;
                dst.CountHybridOverdraft = psrc->CountHybridOverdraft;
                dst.CountConcurrent = psrc->CountConcurrent;
                dst.CountConcurrentOverdraft = psrc->CountConcurrentOverdraft;
                dst.CountActivatable = psrc->CountActivatable;
                dst.CountActivatableOverdraft = psrc->CountActivatableOverdraft;
                dst.CountBorrowed = psrc->CountBorrowed;
                {
                    if (psrc->ProductId != null)
                    {
                        dst.ProductId = new string(psrc->ProductId);
                    }
                }
                {
                    if (psrc->ProductVersion != null)
                    {
                        dst.ProductVersion = new string(psrc->ProductVersion);
                    }
                }
                {
                    if (psrc->FulfillmentId != null)
                    {
                        dst.FulfillmentId = new string(psrc->FulfillmentId);
                    }
                }
                {
                    if (psrc->ActivationId != null)
                    {
                        dst.ActivationId = new string(psrc->ActivationId);
                    }
                }
                {
                    if (psrc->EntitlementId != null)
                    {
                        dst.EntitlementId = new string(psrc->EntitlementId);
                    }
                }
                dst.ExpirationDate = ConvertDateTime(psrc->ExpirationDate);
                dst.FulfillmentKind =
                ConvertFulfillmentKind((NativeFulfillmentKind)(psrc->FulfillmentKind));
                // A null increments pointer leaves Increments null regardless of IncrementCount.
                dst.Increments =
                ConvertIncrements(psrc->Increments, psrc->IncrementCount);
                dst.BorrowingUsers =
                ConvertBorrowingUsers(psrc->BorrowingUsers, psrc->BorrowingUserCount);
                dst.IsDisabled = psrc->IsDisabled != 0;
                {
                    if (psrc->LicenseType != null)
                    {
                        dst.LicenseType = new string(psrc->LicenseType);
                    }
                }
                {
                    if (psrc->LicenseModel != null)
                    {
                        dst.LicenseModel = new string(psrc->LicenseModel);
                    }
                }
                {
                    if (psrc->Platform != null)
                    {
                        dst.Platform = new string(psrc->Platform);
                    }
                }
                {
                    if (psrc->HostName != null)
                    {
                        dst.HostName = new string(psrc->HostName);
                    }
                }
                {
                    if (psrc->SWVersion != null)
                    {
                        dst.SWVersion = new string(psrc->SWVersion);
                    }
                }
                {
                    if (psrc->VersionLimit != null)
                    {
                        dst.VersionLimit = new string(psrc->VersionLimit);
                    }
                }
                {
                    if (psrc->UrlFNOServices != null)
                    {
                        dst.UrlFNOServices = new string(psrc->UrlFNOServices);
                    }
                }
                dst.Queried =
                ConvertDateTime(psrc->Queried).Value;
                return dst;
            }
        }

        /// <summary>
        /// Array walk over native fulfillments with the usual null and zero-count rules.
        /// ConvertEntitlements relies on it returning a non-null collection for a non-null pointer.
        /// </summary>
        internal static unsafe Fulfillments ConvertFulfillments(NativeFulfillment* psrc, uint srcNum)
        {
            unsafe
            {
                uint i;
                Fulfillments dst;
                Fulfillment fulfillment;
                if (psrc == null)
                {
                    dst = null;
                }
                else
                {
                    dst = new Fulfillments();
                    i = 0;
                    while (i < srcNum)
                    {
                        NativeFulfillment* nativeFulfillment = psrc + i;
                        fulfillment = ConvertFulfillment(nativeFulfillment);
                        dst.Add(fulfillment);
                        i = i + 1;
                    }
                }
                return dst;
            }
        }

        /// <summary>
        /// Converts the fulfillment array, sorts it with Fulfillment.CompareByEntitlementID, then
        /// creates one Entitlement for each run of adjacent fulfillments with equal EntitlementId.
        /// Only adjacent items are merged, so the grouping depends on the sort placing equal IDs
        /// together. A null pointer returns null and a zero count returns an empty collection.
        /// </summary>
        internal static unsafe Entitlements ConvertEntitlements(NativeFulfillment* psrc, uint srcNum)
        {
            Entitlement entitlement;
            unsafe
            {
                Entitlements dst = default;
                Fulfillments fulfillments = null;
                entitlement = null;
                if (psrc == null)
                {
                    return null;
                }
                dst = new Entitlements();
                fulfillments = ConvertFulfillments(psrc, srcNum);
                // The sort works in place on the freshly converted list, so the order of
                // fulfillments inside each entitlement follows the comparer, not the native array.
                fulfillments.Sort(Fulfillment.CompareByEntitlementID);
                foreach (Fulfillment fulfillment in fulfillments)
                {
                    // A new group starts on the first item or when the ID changes. String !=
                    // compares by value, so two null IDs also count as equal. For example, IDs A,
                    // B, B after sorting give two entitlements: A with one fulfillment and B with
                    // two.
                    if (entitlement == null || fulfillment.EntitlementId != entitlement.EntitlementId)
                    {
                        // The previous group is added only when the next one begins.
                        if (entitlement != null)
                        {
                            dst.Add(entitlement);
                        }
                        entitlement = new Entitlement();
                        entitlement.EntitlementId = fulfillment.EntitlementId;
                    }
                    if (entitlement.Fulfillments == null)
                    {
                        entitlement.Fulfillments = new Fulfillments();
                    }
                    entitlement.Fulfillments.Add(fulfillment);
                }
                // No ID change closes the last group, so it is added after the loop. With no
                // fulfillments, entitlement stays null and nothing is added.
                if (entitlement != null)
                {
                    dst.Add(entitlement);
                }
                return dst;
            }
        }

        /// <summary>
        /// All members are static, and the private constructor blocks creating instances outside
        /// the class.
        /// </summary>
        private ClmToManaged() { }
    }
}
