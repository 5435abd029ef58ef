using Bririvo.Licensing.Clm;
using System;

namespace Bririvo.Licensing.Clm
{
    internal sealed class ClmToNative
    {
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
                        *(int*)((byte*)dstarr + dst_idx * 4) = (int)ConvertFulfillmentKind(e);
                        dst_idx++;
                    }
                }
                return dstarr;
            }
        }

        internal static unsafe void** ConvertHandles(Bririvo.Licensing.Clm.IClmHandle[] srcarr)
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
                        size = (uint)srcarr.Length * 4u;
                    }
                    else
                    {
                        size = uint.MaxValue;
                    }
                    dstarr = (void**)ClmNative.Allocate(size);
                    foreach (IClmHandle e in srcarr)
                    {
                        void* handle = ClmHandle.GetHandle(e);
                        *(void**)((byte*)dstarr + dst_idx * 4) = handle;
                        dst_idx++;
                    }
                }
                return dstarr;
            }
        }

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

        internal static int ConvertCheckoutDup(ClmCheckoutDup dup)
        {
            return (int)dup & 0x400F;
        }

        internal static byte ConvertOperation(ClmOperation operation)
        {
            return ((byte)((byte)operation & (byte)0xFF));
        }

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

        private ClmToNative() { }
    }
}
