using Bririvo.Licensing.Clm;
using System;

namespace Bririvo.Licensing.Clm
{
    internal sealed partial class ClmToManaged
    {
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

        internal static ClmTrust ConvertTrust(uint trust)
        {
            return ((ClmTrust)(int)trust);
        }

        internal static ClmLicenseTransferFileState ConvertLicenseTransferFileState(NativeLicenseTransferFileState state)
        {
            return ((ClmLicenseTransferFileState)state);
        }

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

        internal static ClmCheckoutDup ConvertCheckoutDup(int dup)
        {
            return ((ClmCheckoutDup)(dup & 0x400F));
        }

        internal static ClmOperation ConvertOperation(uint operation)
        {
            return ((ClmOperation)(int)(operation & (uint)0xFF));
        }

        internal static unsafe ConfHeartbeat ConvertHeartbeat(NativeConfHeartbeat* psrc)
        {
            unsafe
            {
                ConfHeartbeat dst = default;
                if (psrc == null)
                {
                    return (ConfHeartbeat)null;
                }
                dst = new ConfHeartbeat();
                dst.VerifyActivated = (*(int*)((byte*)psrc + 4) == 1) ? true : false;
                dst.InitialDelay = (uint)*(int*)((byte*)psrc + 8);
                dst.Period = (uint)*(int*)((byte*)psrc + 12);
                {
                    if ((byte*)psrc + 16 != null)
                    {
                        dst.Product = new string((sbyte*)psrc + 16);
                    }
                }
                {
                    if ((byte*)psrc + 32 != null)
                    {
                        dst.EntitlementId = new string((sbyte*)psrc + 32);
                    }
                }
                return (ConfHeartbeat)dst;
            }
        }

        internal static unsafe ClmFnpVersion ConvertFnpVersion(NativeFnpVersion* psrc)
        {
            unsafe
            {
                ClmFnpVersion dst = default;
                dst = new ClmFnpVersion();
                if (psrc != null)
                {
                    dst.Major = *(int*)psrc;
                    dst.Minor = *(int*)((byte*)psrc + 4);
                    dst.Build = *(int*)((byte*)psrc + 8);
                    dst.Revision = *(int*)((byte*)psrc + 12);
                    dst.FnpBuild = *(int*)((byte*)psrc + 16);
                    dst.PlatformName = (*(sbyte**)((byte*)psrc + 20) != null) ? new string(*(sbyte**)((byte*)psrc + 20)) : string.Empty;
                }
                return (ClmFnpVersion)dst;
            }
        }

        internal static unsafe ConfSystemTimeSynchronization ConvertSystemTimeSynchronization(NativeConfSystemTimeSynchronization* psrc)
        {
            unsafe
            {
                ConfSystemTimeSynchronization dst = default;
                if (psrc == null)
                {
                    return (ConfSystemTimeSynchronization)null;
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
                return (ConfSystemTimeSynchronization)dst;
            }
        }

        internal static unsafe ConfGracefulHandling ConvertGracefulHandling(NativeConfGracefulHandling* psrc)
        {
            unsafe
            {
                ConfGracefulHandling dst = default;
                if (psrc == null)
                {
                    return (ConfGracefulHandling)null;
                }
                dst = new ConfGracefulHandling();
                dst.GracePeriodResetTimeInSeconds = (uint)*(int*)((byte*)psrc + 4);
                dst.GracePeriodTimeInSeconds = (uint)*(int*)psrc;
                dst.DontDecrementImmediately = (uint)*(int*)((byte*)psrc + 8);
                return (ConfGracefulHandling)dst;
            }
        }

        internal static unsafe ConfJob ConvertJob(NativeConfJob* psrc)
        {
            unsafe
            {
                ConfJob dst = default;
                if (psrc == null)
                {
                    return (ConfJob)null;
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
                return (ConfJob)dst;
            }
        }

        internal static unsafe Conf ConvertConf(NativeConf* psrc)
        {
            unsafe
            {
                Conf dst = default;
                if (psrc == null)
                {
                    return (Conf)null;
                }
                dst = new Conf();
                {
                    dst.AppProduct = new string((sbyte*)psrc);
                }
                {
                    dst.AppVersion = new string((sbyte*)psrc + 16);
                }
                dst.AppBuildDate = ConvertDateTime(*(long*)((byte*)psrc + 144));
                {
                    dst.AppLanguage = new string((sbyte*)psrc + 152);
                }
                {
                    dst.AppSupportFeature = new string((sbyte*)psrc + 155);
                }
                dst.SkipSupportFeatureVerificaton = (*(int*)((byte*)psrc + 188) != 0) ? true : false;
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
                dst.DefaultJob =
                ConvertJob((NativeConfJob*)((byte*)psrc + 644));
                dst.DefaultBorrowingNumberOfDays = *(ushort*)((byte*)psrc + 788);
                dst.VMPermittedOperations =
            ConvertOperation((uint)*((byte*)psrc + 790));
                {
                    dst.RegKeyProductDescriptions = new string((sbyte*)psrc + 791);
                }
                dst.HeartbeatVerifyActivations =
        ConvertHeartbeat((NativeConfHeartbeat*)((byte*)psrc + 1048));
                dst.HeartbeatVerifyPendingFeatures =
        ConvertHeartbeat((NativeConfHeartbeat*)((byte*)psrc + 1112));
                dst.SystemTimeSynchronization =
                ConvertSystemTimeSynchronization((NativeConfSystemTimeSynchronization*)((byte*)psrc + 1176));
                dst.GracefulHandling =
                    ConvertGracefulHandling((NativeConfGracefulHandling*)((byte*)psrc + 1316));
                dst.HeartbeatVerifyGracePeriod =
        ConvertHeartbeat((NativeConfHeartbeat*)((byte*)psrc + 1328));
                {
                    dst.LoggingPath = new string((sbyte*)psrc + 1392);
                }
                return (Conf)dst;
            }
        }

        internal static unsafe Users ConvertUsers(NativeUser* psrc, uint srcNum)
        {
            unsafe
            {
                uint i;
                Users dst = default;
                if (psrc == null)
                {
                    return (Users)null;
                }
                dst = new Users();
                i = 0;
                while (i < srcNum)
                {
                    NativeUser* s0 = (NativeUser*)((byte*)psrc + (i * 12));
                    User d0 = ConvertUser(s0);
                    dst.Add(d0);
                    i = i + 1;
                }
                return (Users)dst;
            }
        }

        internal static unsafe FeatureInfo ConvertFeatureInfo(NativeFeatureInfo* psrc)
        {
            unsafe
            {
                FeatureInfo dst = default;
                if (psrc == null)
                {
                    return (FeatureInfo)null;
                }
                dst = new FeatureInfo();
                {
                    if (*(sbyte**)psrc != null)
                    {
                        dst.FeatureName = new string(*(sbyte**)psrc);
                    }
                }
                {
                    if (*(sbyte**)((byte*)psrc + 4) != null)
                    {
                        dst.FeatureVersion = new string(*(sbyte**)((byte*)psrc + 4));
                    }
                }
                dst.ExpirationDate = ConvertDateTime(*(long*)((byte*)psrc + 8));
                dst.Count = *(int*)((byte*)psrc + 16);
                dst.TotalLicensesInUse = *(int*)((byte*)psrc + 20);
                dst.FloatLicensesInUse = *(int*)((byte*)psrc + 24);
                dst.BorrowedLicensesInUse = *(int*)((byte*)psrc + 28);
                dst.Users =
                ConvertUsers(*(NativeUser**)((byte*)psrc + 32), (uint)*(int*)((byte*)psrc + 36));
                return (FeatureInfo)dst;
            }
        }

        internal static unsafe FeatureInfos ConvertFeatureInfos(NativeFeatureInfo* psrc, uint srcNum)
        {
            unsafe
            {
                uint i;
                FeatureInfos dst;
                FeatureInfo d0;
                dst = null;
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
                        NativeFeatureInfo* s0 = (NativeFeatureInfo*)((byte*)psrc + (i * 40));
                        d0 = ConvertFeatureInfo(s0);
                        dst.Add(d0);
                        i = i + 1;
                    }
                }
                return dst;
            }
        }

        internal static unsafe Activatable ConvertActivatable(NativeActivatable* psrc)
        {
            unsafe
            {
                Activatable dst = default;
                if (psrc == null)
                {
                    return (Activatable)null;
                }
                dst = new Activatable();
                dst.LicenseKind = ConvertLicenseKind((NativeLicenseKind)(*(int*)psrc));
                {
                    if (*(sbyte**)((byte*)psrc + 4) != null)
                    {
                        dst.ActivationId = new string(*(sbyte**)((byte*)psrc + 4));
                    }
                }
                {
                    if (*(sbyte**)((byte*)psrc + 8) != null)
                    {
                        dst.EntitlementId = new string(*(sbyte**)((byte*)psrc + 8));
                    }
                }
                {
                    if (*(sbyte**)((byte*)psrc + 12) != null)
                    {
                        dst.EntitlementDescription = new string(*(sbyte**)((byte*)psrc + 12));
                    }
                }
                {
                    if (*(sbyte**)((byte*)psrc + 16) != null)
                    {
                        dst.ProductId = new string(*(sbyte**)((byte*)psrc + 16));
                    }
                }
                {
                    if (*(sbyte**)((byte*)psrc + 20) != null)
                    {
                        dst.ProductVersion = new string(*(sbyte**)((byte*)psrc + 20));
                    }
                }
                {
                    if (*(sbyte**)((byte*)psrc + 24) != null)
                    {
                        dst.Upgrade = new string(*(sbyte**)((byte*)psrc + 24));
                    }
                }
                {
                    if (*(sbyte**)((byte*)psrc + 28) != null)
                    {
                        dst.Renew = new string(*(sbyte**)((byte*)psrc + 28));
                    }
                }
                {
                    if (*(sbyte**)((byte*)psrc + 32) != null)
                    {
                        dst.Upsell = new string(*(sbyte**)((byte*)psrc + 32));
                    }
                }
                dst.NumberOfCopies = *(int*)((byte*)psrc + 36);
                dst.NumberOfRemainingCopies = *(int*)((byte*)psrc + 40);
                dst.MaxOverdraft = *(int*)((byte*)psrc + 44);
                dst.ExpirationDate = ConvertDateTime(*(long*)((byte*)psrc + 48));
                {
                    if (*(sbyte**)((byte*)psrc + 56) != null)
                    {
                        dst.VersionLimit = new string(*(sbyte**)((byte*)psrc + 56));
                    }
                }
                dst.State = ConvertStateKind((NativeStateKind)(*(int*)((byte*)psrc + 60)));
                {
                    if (*(sbyte**)((byte*)psrc + 64) != null)
                    {
                        dst.LicenseModel = new string(*(sbyte**)((byte*)psrc + 64));
                    }
                }
                {
                    if (*(sbyte**)((byte*)psrc + 72) != null)
                    {
                        dst.OrderId = new string(*(sbyte**)((byte*)psrc + 72));
                    }
                }
                dst.Queried =
                ConvertDateTime(*(long*)((byte*)psrc + 80)).Value;
                dst.AllowVirtual = (*(int*)((byte*)psrc + 68) != 0)
                    ? true
                    : false;
                dst.VersionDate = ConvertDateTime(*(long*)((byte*)psrc + 88));
                return (Activatable)dst;
            }
        }

        internal static unsafe Activatables ConvertActivatables(NativeActivatable* psrc, uint srcNum)
        {
            unsafe
            {
                uint i;
                Activatables dst = default;
                if (psrc == null)
                {
                    return (Activatables)null;
                }
                dst = new Activatables();
                i = 0;
                while (i < srcNum)
                {
                    NativeActivatable* s0 = (NativeActivatable*)((byte*)psrc + (i * 96));
                    Activatable d0 = ConvertActivatable(s0);
                    dst.Add(d0);
                    i = i + 1;
                }
                return (Activatables)dst;
            }
        }

        internal static unsafe Increment ConvertIncrement(NativeIncrement* psrc)
        {
            unsafe
            {
                Increment dst = default;
                if (psrc == null)
                {
                    return (Increment)null;
                }
                dst = new Increment();
                {
                    if (*(sbyte**)psrc != null)
                    {
                        dst.FeatureName = new string(*(sbyte**)psrc);
                    }
                }
                {
                    if (*(sbyte**)((byte*)psrc + 4) != null)
                    {
                        dst.FeatureVersion = new string(*(sbyte**)((byte*)psrc + 4));
                    }
                }
                dst.Count = *(int*)((byte*)psrc + 8);
                dst.ExpirationDate = ConvertDateTime(*(long*)((byte*)psrc + 16));
                dst.Issued = ConvertDateTime(*(long*)((byte*)psrc + 24));
                dst.Start = ConvertDateTime(*(long*)((byte*)psrc + 32));
                {
                    if (*(sbyte**)((byte*)psrc + 40) != null)
                    {
                        dst.Notice = new string(*(sbyte**)((byte*)psrc + 40));
                    }
                }
                dst.Queried =
                ConvertDateTime(*(long*)((byte*)psrc + 48)).Value;
                return (Increment)dst;
            }
        }

        internal static unsafe Increments ConvertIncrements(NativeIncrement* psrc, uint srcNum)
        {
            unsafe
            {
                uint i;
                Increments dst;
                Increment d0;
                dst = null;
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
                        NativeIncrement* s0 = (NativeIncrement*)((byte*)psrc + (i * 56));
                        d0 = ConvertIncrement(s0);
                        dst.Add(d0);
                        i = i + 1;
                    }
                }
                return dst;
            }
        }

        internal static unsafe Fulfillment ConvertFulfillment(NativeFulfillment* psrc)
        {
            unsafe
            {
                Fulfillment dst = default;
                if (psrc == null)
                {
                    return (Fulfillment)null;
                }
                dst = new Fulfillment();
                dst.TrustFlags = ConvertTrust((uint)*(int*)psrc);
                dst.CountHybrid = *(int*)((byte*)psrc + 4);
                dst.CountHybridOverdraft = *(int*)((byte*)psrc + 8);
                dst.CountConcurrent = *(int*)((byte*)psrc + 12);
                dst.CountConcurrentOverdraft = *(int*)((byte*)psrc + 16);
                dst.CountActivatable = *(int*)((byte*)psrc + 20);
                dst.CountActivatableOverdraft = *(int*)((byte*)psrc + 24);
                dst.CountBorrowed = *(int*)((byte*)psrc + 28);
                {
                    if (*(sbyte**)((byte*)psrc + 32) != null)
                    {
                        dst.ProductId = new string(*(sbyte**)((byte*)psrc + 32));
                    }
                }
                {
                    if (*(sbyte**)((byte*)psrc + 36) != null)
                    {
                        dst.ProductVersion = new string(*(sbyte**)((byte*)psrc + 36));
                    }
                }
                {
                    if (*(sbyte**)((byte*)psrc + 40) != null)
                    {
                        dst.FulfillmentId = new string(*(sbyte**)((byte*)psrc + 40));
                    }
                }
                {
                    if (*(sbyte**)((byte*)psrc + 44) != null)
                    {
                        dst.ActivationId = new string(*(sbyte**)((byte*)psrc + 44));
                    }
                }
                {
                    if (*(sbyte**)((byte*)psrc + 48) != null)
                    {
                        dst.EntitlementId = new string(*(sbyte**)((byte*)psrc + 48));
                    }
                }
                dst.ExpirationDate = ConvertDateTime(*(long*)((byte*)psrc + 56));
                dst.FulfillmentKind =
                ConvertFulfillmentKind((NativeFulfillmentKind)(*(int*)((byte*)psrc + 68)));
                dst.Increments =
                ConvertIncrements(*(NativeIncrement**)((byte*)psrc + 72), (uint)*(int*)((byte*)psrc + 76));
                dst.BorrowingUsers =
                ConvertBorrowingUsers(*(NativeBorrowingUser**)((byte*)psrc + 80), (uint)*(int*)((byte*)psrc + 84));
                dst.IsDisabled = (*(int*)((byte*)psrc + 64) != 0)
                    ? true
                    : false;
                {
                    if (*(sbyte**)((byte*)psrc + 88) != null)
                    {
                        dst.LicenseType = new string(*(sbyte**)((byte*)psrc + 88));
                    }
                }
                {
                    if (*(sbyte**)((byte*)psrc + 92) != null)
                    {
                        dst.LicenseModel = new string(*(sbyte**)((byte*)psrc + 92));
                    }
                }
                {
                    if (*(sbyte**)((byte*)psrc + 96) != null)
                    {
                        dst.Platform = new string(*(sbyte**)((byte*)psrc + 96));
                    }
                }
                {
                    if (*(sbyte**)((byte*)psrc + 100) != null)
                    {
                        dst.HostName = new string(*(sbyte**)((byte*)psrc + 100));
                    }
                }
                {
                    if (*(sbyte**)((byte*)psrc + 104) != null)
                    {
                        dst.SWVersion = new string(*(sbyte**)((byte*)psrc + 104));
                    }
                }
                {
                    if (*(sbyte**)((byte*)psrc + 108) != null)
                    {
                        dst.VersionLimit = new string(*(sbyte**)((byte*)psrc + 108));
                    }
                }
                {
                    if (*(sbyte**)((byte*)psrc + 112) != null)
                    {
                        dst.UrlFNOServices = new string(*(sbyte**)((byte*)psrc + 112));
                    }
                }
                dst.Queried =
                ConvertDateTime(*(long*)((byte*)psrc + 120)).Value;
                return (Fulfillment)dst;
            }
        }

        internal static unsafe Fulfillments ConvertFulfillments(NativeFulfillment* psrc, uint srcNum)
        {
            unsafe
            {
                uint i;
                Fulfillments dst;
                Fulfillment d0;
                dst = null;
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
                        NativeFulfillment* s0 = (NativeFulfillment*)((byte*)psrc + (i * 128));
                        d0 = ConvertFulfillment(s0);
                        dst.Add(d0);
                        i = i + 1;
                    }
                }
                return dst;
            }
        }

        internal static unsafe Entitlements ConvertEntitlements(NativeFulfillment* psrc, uint srcNum)
        {
            Entitlement entitlement;
            Fulfillment current;
            unsafe
            {
                Entitlements dst = default;
                Fulfillments fulfillments = null;
                entitlement = null;
                current = null;
                if (psrc == null)
                {
                    return null;
                }
                dst = new Entitlements();
                fulfillments = ConvertFulfillments(psrc, srcNum);
                fulfillments.Sort(Fulfillment.CompareByEntitlementID);
                entitlement = null;
                foreach (Fulfillment fulfillment in fulfillments)
                {
                    current = fulfillment;
                    if (entitlement == null || current.EntitlementId != entitlement.EntitlementId)
                    {
                        if (!(entitlement == null))
                        {
                            dst.Add(entitlement);
                        }
                        entitlement = new Entitlement();
                        entitlement.EntitlementId = current.EntitlementId;
                    }
                    if (entitlement.Fulfillments == null)
                    {
                        entitlement.Fulfillments = new Fulfillments();
                    }
                    entitlement.Fulfillments.Add(current);
                }
                if (!(entitlement == null))
                {
                    dst.Add(entitlement);
                }
                return dst;
            }
        }

        private ClmToManaged() { }
    }
}
