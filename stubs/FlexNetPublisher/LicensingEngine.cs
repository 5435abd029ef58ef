// Stand-in for FlexNet Publisher, the licensing engine under libclm: its trusted storage, feature checkout,
// the licence server, activation/return/repair requests and responses (online and offline), borrowing, ASR,
// VM detection and component versions. It is a licence server and so it ALWAYS REFUSES: its trusted storage
// holds no fulfilment, no checkout is granted and no request that would change the trusted storage is made
// or processed. No key, setting, date or test changes that. Queries answer from the empty trusted storage.
// Every call returns a status: 0 = success, < 0 = refused (libclm passes a status s on as 0x9000xxxx,
// xxxx = the low 16 bits of s, which Clm.cs maps to its exception).
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;

[assembly: AssemblyVersion("1.0.0.0")]

namespace FlexNetPublisher
{
    /// <summary>The statuses the engine refuses with.</summary>
    public static class Status
    {
        public const int Success = 0;

        /// <summary>No licence server answers (0x9000fffd, ClmLicenseServerNotFoundException).</summary>
        public const int LicenseServerNotFound = -3;

        /// <summary>No licence for the feature exists (0x9000fffb, ClmNoSuchFeatureExistsException).</summary>
        public const int NoSuchFeature = -5;

        /// <summary>An argument is invalid (0x9000ffd6, which Clm.cs maps to no exception of its own).</summary>
        public const int BadParameter = -42;

        /// <summary>The trusted storage knows no such activation id (0x9000fc14, ClmActivationIdNotFoundException).</summary>
        public const int ActivationIdNotFound = -1004;

        /// <summary>The trusted storage holds no such fulfilment (0x9000fc13, ClmFulfillmentNotFoundException).</summary>
        public const int FulfillmentNotFound = -1005;

        /// <summary>A response cannot be processed into the trusted storage (0x9000fbf2, ClmCannotProcessResponseLocalException).</summary>
        public const int CannotProcessResponse = -1038;

        public static string Text(int status)
        {
            switch (status)
            {
                case Success: return "Success.";
                case LicenseServerNotFound: return "No licence server is running on this machine.";
                case NoSuchFeature: return "No such feature exists.";
                case BadParameter: return "Invalid parameter.";
                case ActivationIdNotFound: return "The activation id is not known to the trusted storage.";
                case FulfillmentNotFound: return "The trusted storage holds no such fulfillment.";
                case CannotProcessResponse: return "The response cannot be processed into the trusted storage.";
                default: return "Status " + status + ".";
            }
        }
    }

    /// <summary>The version of an engine component.</summary>
    public sealed class ComponentVersion
    {
        public int Major, Minor, Build, Revision, EngineBuild;
        public string PlatformName;
    }

    /// <summary>A feature licence as the trusted storage or a licence server holds it.</summary>
    public sealed class FeatureLicense
    {
        public string Name, Version;
        public DateTime? Expiration;
        public int Count, InUse, FloatInUse, BorrowedInUse;
        public LicenseUser[] Users;
    }

    /// <summary>A user holding licences of a feature.</summary>
    public sealed class LicenseUser
    {
        public string Name, Node;
        public int LicensesInUse;
    }

    /// <summary>A fulfilment in the trusted storage.</summary>
    public sealed class TrustedFulfillment
    {
        public string FulfillmentId, ActivationId, EntitlementId, ProductId, ProductVersion;
        public DateTime? Expiration;
        public int Count;
    }

    /// <summary>A checked-out licence.</summary>
    public sealed class CheckedOutLicense
    {
        internal CheckedOutLicense() { }

        public string Feature { get; internal set; }
        public string Product { get; internal set; }
        public string EntitlementId { get; internal set; }
        public bool NodeLocked { get; internal set; }
        public string Signature { get; internal set; }

        internal Dictionary<string, string> Properties { get; } = new Dictionary<string, string>();

        public string Property(string name) => name != null && Properties.TryGetValue(name, out string value) ? value : null;
    }

    /// <summary>The engine: trusted storage, checkout, requests and responses, licence server, environment.</summary>
    public static class LicensingEngine
    {
        // Feature checkout from the trusted storage or the licence servers (port@host;...), with the caller's
        // checkout data and duplicate grouping (0x4000 none, or user 1, host 2, display 4, id 8 combined): nothing is granted.
        public static int Checkout(string feature, string version, int count, string checkoutData, int duplicateGrouping, string licenseServerHosts, out CheckedOutLicense license)
        {
            license = null;
            return duplicateGrouping == 0x4000 || (duplicateGrouping & ~0xF) == 0 ? Status.NoSuchFeature : Status.BadParameter;
        }

        // Whether a checkout would be granted, without taking a licence.
        public static int Peek(string feature, string version, int count, string licenseServerHosts) => Status.NoSuchFeature;

        public static int Heartbeat(CheckedOutLicense license) => Status.NoSuchFeature;

        public static int Checkin(CheckedOutLicense license) => Status.NoSuchFeature;

        public static int VerifySignature(CheckedOutLicense license, string signature) => Status.NoSuchFeature;

        // The licences of a feature (null: of all features): none.
        public static int QueryFeatures(string feature, string licenseServerHosts, out FeatureLicense[] licenses)
        {
            licenses = new FeatureLicense[0];
            return Status.Success;
        }

        // The fulfilments in the trusted storage: none.
        public static int QueryFulfillments(out TrustedFulfillment[] fulfillments)
        {
            fulfillments = new TrustedFulfillment[0];
            return Status.Success;
        }

        // Requests to the back office (online, or written to an offline file): none is made.
        public static int CreateActivationRequest(string activationId, int count, out string request)
        {
            request = null;
            return Status.ActivationIdNotFound;
        }

        public static int CreateReturnRequest(string fulfillmentId, out string request)
        {
            request = null;
            return Status.FulfillmentNotFound;
        }

        public static int CreateRepairRequest(string fulfillmentId, out string request)
        {
            request = null;
            return Status.FulfillmentNotFound;
        }

        // A back-office response (online, or read from an offline file): none is processed.
        public static int ProcessResponse(string response) => Status.CannotProcessResponse;

        // Borrowing from the local licence servers.
        public static int Borrow(string activationId, string licenseServerHosts, DateTime expiration) => Status.ActivationIdNotFound;

        public static int BorrowFeatures(string[] features, string licenseServerHosts, DateTime expiration) => Status.NoSuchFeature;

        public static int ReturnBorrowed(string fulfillmentId, string licenseServerHosts) => Status.FulfillmentNotFound;

        // ASR files (activation specification records).
        public static int LoadAsr(string asrFile) => Status.CannotProcessResponse;

        public static int ResetAsr(string asrFile) => Status.FulfillmentNotFound;

        // Licence-server service commands (start, stop, reread, state, port): no licence server service runs here.
        public static int ExecLicenseServer(int command) => Status.LicenseServerNotFound;

        // Whether the trusted storage is a licence server's: this engine keeps a client trusted storage.
        public static bool ServerTrustedStorage => false;

        public static ComponentVersion ClientVersion => OwnVersion();

        public static ComponentVersion ServerVersion => OwnVersion();

        // Whether this machine is a virtual machine: the CPU's hypervisor flag, a hypervisor node, or the firmware's vendor/product.
        public static bool IsVirtualMachine()
        {
            if (File.Exists("/proc/cpuinfo") && File.ReadAllText("/proc/cpuinfo").Contains(" hypervisor"))
                return true;
            if (File.Exists("/sys/hypervisor/type"))
                return true;
            foreach (string path in new[] { "/sys/class/dmi/id/sys_vendor", "/sys/class/dmi/id/product_name" })
            {
                string text = File.Exists(path) ? File.ReadAllText(path) : string.Empty;
                foreach (string name in new[] { "QEMU", "KVM", "VMware", "VirtualBox", "Virtual Machine", "Xen", "Bochs" })
                {
                    if (text.IndexOf(name, StringComparison.OrdinalIgnoreCase) >= 0)
                        return true;
                }
            }
            return false;
        }

        private static ComponentVersion OwnVersion()
        {
            Version v = typeof(LicensingEngine).Assembly.GetName().Version;
            string os = RuntimeInformation.IsOSPlatform(OSPlatform.Windows) ? "windows" : RuntimeInformation.IsOSPlatform(OSPlatform.OSX) ? "macos" : "linux";
            return new ComponentVersion
            {
                Major = v.Major, Minor = v.Minor, Build = v.Build, Revision = v.Revision, EngineBuild = v.Build,
                PlatformName = RuntimeInformation.ProcessArchitecture.ToString().ToLowerInvariant() + "_" + os
            };
        }
    }
}
