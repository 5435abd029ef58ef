/*
 * Turns managed licensing values into native forms for the native layer. The enum converters map
 * each managed member to its native counterpart and throw ArgumentOutOfRangeException otherwise.
 * The array converters allocate a block with ClmNative.Allocate, fill it element by element and
 * return it without freeing it. ConvertConf writes the full 1920-byte configuration at the offsets
 * ClmToManaged reads, delegating to ConvertJob, ConvertHeartbeat, WriteString and ConvertDateTime.
 */
using System;

namespace Bririvo.Licensing.Clm
{
    internal sealed class ClmToNative
    {
        /// <summary>
        /// One case per managed fulfillment kind, mirroring ClmToManaged.ConvertFulfillmentKind.
        /// The exception message uses the enum's ToString, which for an undefined value is its
        /// number.
        /// </summary>
        internal static NativeFulfillmentKind ConvertFulfillmentKind(ClmFulfillmentKind kind)
        {
            switch (kind)
            {
                case ClmFulfillmentKind.Unknown:
                    {
                        return NativeFulfillmentKind.Unknown;
                    }

                case ClmFulfillmentKind.Trial:
                    {
                        return NativeFulfillmentKind.Trial;
                    }

                case ClmFulfillmentKind.Shortcode:
                    {
                        return NativeFulfillmentKind.Shortcode;
                    }

                case ClmFulfillmentKind.Emergency:
                    {
                        return NativeFulfillmentKind.Emergency;
                    }

                case ClmFulfillmentKind.ServedActivation:
                    {
                        return NativeFulfillmentKind.ServedActivation;
                    }

                case ClmFulfillmentKind.ServedOverdraftActivation:
                    {
                        return NativeFulfillmentKind.ServedOverdraftActivation;
                    }

                case ClmFulfillmentKind.PublisherActivation:
                    {
                        return NativeFulfillmentKind.PublisherActivation;
                    }

                case ClmFulfillmentKind.PublisherOverdraftActivation:
                    {
                        return NativeFulfillmentKind.PublisherOverdraftActivation;
                    }

                default:
                    {
                        throw new ArgumentOutOfRangeException("fulfillmentKind", "Unknown fulfillmentKind: " + kind.ToString());
                    }
            }
        }

        /// <summary>
        /// Builds a native array of 4-byte kinds, one per element. Null input gives a null pointer
        /// and allocates nothing.
        /// </summary>
        internal static unsafe NativeFulfillmentKind* ConvertFulfillmentKinds(ClmFulfillmentKind[] srcarr)
        {
            unsafe
            {
                NativeFulfillmentKind* dstarr;
                if (srcarr == null)
                {
                    dstarr = null;
                }
                else
                {
                    int dst_idx = 0;
                    uint size;
                    // 1073741823 is the largest count whose size at 4 bytes each still fits a uint
                    // (4294967292 bytes), so longer arrays request uint.MaxValue instead of a
                    // wrapped-around small size. Three kinds give 12 bytes.
                    if (((uint)srcarr.Length) <= 1073741823u)
                    {
                        size = (uint)srcarr.Length * 4u;
                    }
                    else
                    {
                        size = uint.MaxValue;
                    }
                    dstarr = (NativeFulfillmentKind*)ClmNative.Allocate(size);
                    foreach (ClmFulfillmentKind e in srcarr)
                    {
                        // Each element goes through the switch converter, so an unknown kind
                        // throws while the block is being filled.
                        dstarr[dst_idx] = ConvertFulfillmentKind(e);
                        dst_idx++;
                    }
                }
                return dstarr;
            }
        }

        /// <summary>
        /// Collects each handle's raw pointer through ClmHandle.GetHandle into an array with
        /// pointer-sized slots; three handles need 24 bytes in a 64-bit process.
        /// </summary>
        internal static unsafe void** ConvertHandles(IClmHandle[] srcarr)
        {
            unsafe
            {
                void** dstarr;
                if (srcarr == null)
                {
                    dstarr = null;
                }
                else
                {
                    int dst_idx = 0;
                    uint size;
                    if (((uint)srcarr.Length) <= 1073741823u)
                    {
                        size = (uint)(srcarr.Length * sizeof(void*));
                    }
                    else
                    {
                        size = uint.MaxValue;
                    }
                    dstarr = (void**)ClmNative.Allocate(size);
                    foreach (IClmHandle e in srcarr)
                    {
                        dstarr[dst_idx] = ClmHandle.GetHandle(e);
                        dst_idx++;
                    }
                }
                return dstarr;
            }
        }

        /// <summary>
        /// Each log kind is stored as its int value in a 4-byte slot with no per-value mapping.
        /// Null input returns a null pointer.
        /// </summary>
        internal static unsafe int* ConvertLicenseServerLogKinds(ClmLicenseServerLogKind[] srcarr)
        {
            if (srcarr == null)
            {
                return null;
            }
            int* dstarr = (int*)ClmNative.Allocate((uint)srcarr.Length * 4u);
            for (int i = 0; i < srcarr.Length; i++)
            {
                dstarr[i] = (int)srcarr[i];
            }
            return dstarr;
        }

        // string[] to a native array of NUL-terminated ANSI strings (char**), each freed with ClmNative.Free.
        internal static unsafe sbyte** ConvertStrings(string[] srcarr)
        {
            if (srcarr == null)
            {
                return null;
            }
            // One pointer slot per string; the pointer block and each string are separate
            // allocations.
            sbyte** dstarr = (sbyte**)ClmNative.Allocate((uint)(srcarr.Length * sizeof(void*)));
            for (int i = 0; i < srcarr.Length; i++)
            {
                // Marshal.StringToHGlobalAnsi returns a zero pointer for a null element, so null
                // entries stay null in the native array.
                dstarr[i] = (sbyte*)System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(srcarr[i]);
            }
            return dstarr;
        }

        /// <summary>
        /// Maps the six managed reasons to the native ones by name and throws on anything else.
        /// </summary>
        internal static NativeReason ConvertReason(ClmReason reason)
        {
            switch (reason)
            {
                case ClmReason.Default:
                    {
                        return NativeReason.Default;
                    }

                case ClmReason.Rehost:
                    {
                        return NativeReason.Rehost;
                    }

                case ClmReason.Upgrade:
                    {
                        return NativeReason.Upgrade;
                    }

                case ClmReason.Upsell:
                    {
                        return NativeReason.Upsell;
                    }

                case ClmReason.Renew:
                    {
                        return NativeReason.Renew;
                    }

                case ClmReason.Any:
                    {
                        return NativeReason.Any;
                    }

                default:
                    {
                        throw new ArgumentOutOfRangeException("reason", "Unknown reason: " + reason.ToString());
                    }
            }
        }

        /// <summary>
        /// Same 0x400F mask as the managed side, so only bits 0 to 3 and bit 14 reach the native
        /// value.
        /// </summary>
        internal static int ConvertCheckoutDup(ClmCheckoutDup dup)
        {
            return (int)dup & 0x400F;
        }

        /// <summary>
        /// Keeps only the low byte, matching the single byte at offset 790 of the native
        /// configuration.
        /// </summary>
        internal static byte ConvertOperation(ClmOperation operation)
        {
            return ((byte)((byte)operation & 0xFF));
        }

        /// <summary>
        /// Maps each command by name, except that StartServiceW becomes the native StartService. A
        /// value matching no case leaves the switch and reaches the throw.
        /// </summary>
        internal static NativeLicenseServerCommand ConvertLicenseServerCommand(ClmLicenseServerCommand cmd)
        {
            switch (cmd)
            {
                case ClmLicenseServerCommand.StartServiceW:
                    {
                        return NativeLicenseServerCommand.StartService;
                    }

                case ClmLicenseServerCommand.StopService:
                    {
                        return NativeLicenseServerCommand.StopService;
                    }

                case ClmLicenseServerCommand.Reread:
                    {
                        return NativeLicenseServerCommand.Reread;
                    }

                case ClmLicenseServerCommand.RereadSynch:
                    {
                        return NativeLicenseServerCommand.RereadSynch;
                    }

                case ClmLicenseServerCommand.WaitReread:
                    {
                        return NativeLicenseServerCommand.WaitReread;
                    }

                case ClmLicenseServerCommand.ServiceRunning:
                    {
                        return NativeLicenseServerCommand.ServiceRunning;
                    }

                case ClmLicenseServerCommand.ServiceStopped:
                    {
                        return NativeLicenseServerCommand.ServiceStopped;
                    }

                case ClmLicenseServerCommand.QueryServerPort:
                    {
                        return NativeLicenseServerCommand.QueryServerPort;
                    }
            }
            throw new ArgumentOutOfRangeException("cmd", "Unknown cmd: " + cmd.ToString());
        }

        /// <summary>
        /// Lays out the 1920-byte native configuration at the offsets ClmToManaged.ConvertConf
        /// reads. Strings go through WriteString with their field sizes, so over-long values are
        /// cut to one byte less than the field size. A null conf returns a null pointer.
        /// </summary>
        internal static unsafe NativeConf* ConvertConf(Conf conf)
        {
            if (conf == null)
            {
                return null;
            }
            byte* p = (byte*)ClmNative.Allocate(1920u);
            WriteString(p, 16, conf.AppProduct);
            WriteString(p + 16, 128, conf.AppVersion);
            *(long*)(p + 144) = ConvertDateTime(conf.AppBuildDate);
            // AppLanguage has 3 bytes, so at most two bytes of text survive; "enu" is stored as
            // "en".
            WriteString(p + 152, 3, conf.AppLanguage);
            WriteString(p + 155, 33, conf.AppSupportFeature);
            *(int*)(p + 188) = conf.SkipSupportFeatureVerificaton ? 1 : 0;
            WriteString(p + 192, 128, conf.UrlFNOServices);
            WriteString(p + 320, 128, conf.UrlSAPServices);
            WriteString(p + 448, 64, conf.ServiceCredential);
            *(int*)(p + 512) = conf.RequestTimeout;
            WriteString(p + 516, 128, conf.Proxy);
            // The job, heartbeat, synchronization and graceful blocks are written in place inside
            // p. A null sub-object leaves its bytes as Allocate returned them.
            ConvertJob(conf.DefaultJob, (NativeConfJob*)(p + 644));
            *(ushort*)(p + 788) = conf.DefaultBorrowingNumberOfDays;
            *(p + 790) = ConvertOperation(conf.VMPermittedOperations);
            WriteString(p + 791, 257, conf.RegKeyProductDescriptions);
            ConvertHeartbeat(conf.HeartbeatVerifyActivations, p + 1048);
            ConvertHeartbeat(conf.HeartbeatVerifyPendingFeatures, p + 1112);
            ConfSystemTimeSynchronization sync = conf.SystemTimeSynchronization;
            // The synchronization block is written inline: three uints at 1176, 1180 and 1184,
            // then a 128-byte server name at 1188, ending at 1316.
            if (sync != null)
            {
                *(uint*)(p + 1176) = sync.InitialDelay;
                *(uint*)(p + 1180) = sync.Period;
                *(uint*)(p + 1184) = sync.MaxDifference;
                WriteString(p + 1188, 128, sync.TimeServer);
            }
            ConfGracefulHandling graceful = conf.GracefulHandling;
            // The grace period at 1316 comes before the reset time at 1320, which is the order
            // ClmToManaged.ConvertGracefulHandling reads them back.
            if (graceful != null)
            {
                *(uint*)(p + 1316) = graceful.GracePeriodTimeInSeconds;
                *(uint*)(p + 1320) = graceful.GracePeriodResetTimeInSeconds;
                *(uint*)(p + 1324) = graceful.DontDecrementImmediately;
            }
            ConvertHeartbeat(conf.HeartbeatVerifyGracePeriod, p + 1328);
            // 528 bytes from 1392 reach exactly 1920, the size allocated above.
            WriteString(p + 1392, 528, conf.LoggingPath);
            return (NativeConf*)p;
        }

        /// <summary>
        /// Writes the 144-byte job block into memory the caller provides: the feature version in 12
        /// bytes, the masked duplication value at +12 and the host list in 128 bytes at +16. A null
        /// job writes nothing.
        /// </summary>
        internal static unsafe void ConvertJob(ConfJob job, NativeConfJob* dst)
        {
            if (job == null)
            {
                return;
            }
            WriteString((byte*)dst, 12, job.DefaultFeatureVersion);
            *(int*)((byte*)dst + 12) = ConvertCheckoutDup(job.DefaultCheckOutDuplication);
            WriteString((byte*)dst + 16, 128, job.LocalLicenseServerHosts);
        }

        /// <summary>
        /// Writes one 64-byte heartbeat block. Offset 0 gets the internalExplicitlySet flag, which
        /// ClmToManaged.ConvertHeartbeat does not read back, and booleans are stored as exactly 0
        /// or 1.
        /// </summary>
        private static unsafe void ConvertHeartbeat(ConfHeartbeat heartbeat, byte* dst)
        {
            if (heartbeat == null)
            {
                return;
            }
            *(int*)dst = heartbeat.internalExplicitlySet ? 1 : 0;
            *(int*)(dst + 4) = heartbeat.VerifyActivated ? 1 : 0;
            *(uint*)(dst + 8) = heartbeat.InitialDelay;
            *(uint*)(dst + 12) = heartbeat.Period;
            WriteString(dst + 16, 16, heartbeat.Product);
            WriteString(dst + 32, 32, heartbeat.EntitlementId);
        }

        // DateTime to time_t (seconds since 1970, UTC); no date is 0.
        internal static long ConvertDateTime(DateTime? date)
        {
            if (!date.HasValue)
            {
                return 0;
            }
            // Local times are moved to UTC first, and the cast truncates fractional seconds. One
            // day and 30 seconds after the epoch gives 86430, and earlier times give negative
            // values.
            return (long)(date.Value.ToUniversalTime() - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;
        }

        // A managed string as a NUL-terminated ANSI string in a char array of the given size (cut to fit).
        internal static unsafe void WriteString(byte* dst, int size, string value)
        {
            byte[] bytes = System.Text.Encoding.Default.GetBytes(value ?? string.Empty);
            // n leaves one byte for the NUL, so size must be at least 1. With size 3 and "abcd", n
            // is 2 and the field gets 'a', 'b', NUL. A null value writes only the NUL.
            int n = Math.Min(bytes.Length, size - 1);
            for (int i = 0; i < n; i++)
            {
                dst[i] = bytes[i];
            }
            dst[n] = 0;
        }

        /// <summary>
        /// Static-only class; the private constructor blocks creating instances outside it.
        /// </summary>
        private ClmToNative() { }
    }
}
