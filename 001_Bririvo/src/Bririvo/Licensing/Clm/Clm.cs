/*
 * Defines a family of licensing exceptions, each tied to a fixed HResult code, and converts them
 * to and from XML element nodes so an error can travel as attributes and be rebuilt on the other
 * side. CreateXmlNode writes the code as hex, the exact runtime type name, the method name, the
 * description and any subclass-specific values. CreateException(XmlNode) parses the code back and,
 * through CreateClmException, picks the subclass that owns that code; codes shared by several
 * subclasses are told apart by the stored type name instead. CreateException(Exception) and the
 * message helpers wrap foreign exceptions, such as WSE web service failures and timeouts, into the
 * same family.
 */
using System;
using System.Net;
using System.Net.NetworkInformation;

namespace Bririvo.Licensing.Clm
{
    [Serializable]
    public partial class ClmException : Exception
    {
        /// <summary>
        /// MethodeName and Description are read by CreateXmlNode, which falls back to its
        /// methodeName argument and to Message when they are null or empty.
        /// </summary>
        private string _methodeName;
        private string _description;
        /// <summary>
        /// Holds the hex and decimal rendering of HResult built by the hr-taking constructors; the
        /// public constructors that take no hr leave it null.
        /// </summary>
        private string _code;

        public string MethodeName
        {
            get { return _methodeName; }
            set { _methodeName = value; }
        }

        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        public string Code
        {
            get { return _code; }
            set { _code = value; }
        }

        /// <summary>
        /// Returns HResult as set by the hr-taking constructors; the constructors without an hr
        /// leave the default that Exception assigns.
        /// </summary>
        public int GetHResult()
        {
            return HResult;
        }

        /// <summary>
        /// Protected so that only subclasses choose the code; sets HResult and derives Code from
        /// it.
        /// </summary>
        protected ClmException(int hr, string description, Exception e)
            : base(description, e)
        {
            this.HResult = hr;
            // Keeps the low 16 bits and reinterprets them as a signed short: for hr 0x9000FBF8 the
            // masked value 0xFBF8 (64504) becomes -1032, so Code reads "9000FBF8, -1032".
            int hrservice = ((short)(hr & 0xFFFF));
            uint hrhex = (uint)hr;
            this.Code = string.Format("{0}, {1}", hrhex.ToString("X"), hrservice.ToString());
        }

        /// <summary>
        /// Same as above without an inner exception; the Code formatting is repeated in each of the
        /// three hr-taking constructors, so a change to the format must be made in all of them.
        /// </summary>
        protected ClmException(int hr, string description)
            : base(description)
        {
            this.HResult = hr;
            int hrservice = ((short)(hr & 0xFFFF));
            uint hrhex = (uint)hr;
            this.Code = string.Format("{0}, {1}", hrhex.ToString("X"), hrservice.ToString());
        }

        /// <summary>
        /// Takes its message from ExtractMessage, which shortens WSE errors, and keeps e as
        /// InnerException.
        /// </summary>
        protected ClmException(int hr, Exception e)
            : base(ExtractMessage(e), e)
        {
            this.HResult = hr;
            int hrservice = ((short)(hr & 0xFFFF));
            uint hrhex = (uint)hr;
            this.Code = string.Format("{0}, {1}", hrhex.ToString("X"), hrservice.ToString());
        }

        /// <summary>
        /// These public constructors are the generic fallback used by CreateException(Exception);
        /// they assign no code of their own.
        /// </summary>
        public ClmException(string description, Exception e)
            : base(description, e)
        {
        }

        public ClmException(string description)
            : base(description)
        {
        }

        /// <summary>
        /// A null e yields an empty message, since ExtractMessage returns string.Empty for null.
        /// </summary>
        public ClmException(Exception e)
            : base(ExtractMessage(e), e)
        {
        }

        /// <summary>
        /// Maps a parsed code to the subclass that owns it, so callers can catch specific failures
        /// by type; any code without a case, including the shared 0x9000fbf8, yields a plain
        /// ClmException carrying that hr, methodeName and description.
        /// </summary>
        private static ClmException
        CreateClmException(int hr, string methodeName, string description)
        {
            ClmException ret;

            // Each case value must equal the one the matching subclass passes to its base
            // constructor, otherwise a round trip through XML returns a different type than was
            // serialized.
            switch (hr)
            {
                // map to specialized exception classes (and yes man, I know it's bad style to have these many switch cases here!)

                case (unchecked((int)0x9000ff75)):
                    ret = new ClmTimeOutException(methodeName, description);
                    break;

                case (unchecked((int)0x9000fbff)):
                    ret = new ClmRemoteCommunicationException(methodeName, description);
                    break;

                case (unchecked((int)0x9000fbfc)):
                    // ClmRemoteSecurityException derives from ClmRemoteCommunicationException, so
                    // a catch for the latter also receives it.
                    ret = new ClmRemoteSecurityException(methodeName, description);
                    break;

                case (unchecked((int)0x9000fc03)):
                    ret = new ClmInvalidEntitlementId(methodeName, description);
                    break;

                case (unchecked((int)0x9000fc02)):
                    ret = new ClmEntitlementIdNotRegistered(methodeName, description);
                    break;

                case (unchecked((int)0x9000fbfe)):
                    ret = new ClmFulfillmentDisabled(methodeName, description);
                    break;

                case (unchecked((int)0x9000fbfd)):
                    ret = new ClmFulfillmentBorrowed(methodeName, description);
                    break;

                case (unchecked((int)0x9000fc0f)):
                    ret = new ClmVersionLimitAppBuildDate(methodeName, description);
                    break;

                case (unchecked((int)0x9000fbfb)):
                    ret = new ClmVersionLimitEntitlementID(methodeName, description);
                    break;

                case (unchecked((int)0x9000fbfa)):
                    ret = new ClmVersionLimitActivationID(methodeName, description);
                    break;

                case (unchecked((int)0x9000fff6)):
                    ret = new ClmExpired(methodeName, description);
                    break;

                case (unchecked((int)0x9000fffc)):
                    ret = new ClmMaximumNumberOfUsersReachedException(methodeName, description);
                    break;

                case (unchecked((int)0x9000fffb)):
                    ret = new ClmNoSuchFeatureExistsException(methodeName, description);
                    break;

                case (unchecked((int)0x9000fffd)):
                    ret = new ClmLicenseServerNotFoundException(methodeName, description);
                    break;

                case (unchecked((int)0x9000fc14)):
                    ret = new ClmActivationIdNotFoundException(methodeName, description);
                    break;

                case (unchecked((int)0x9000fc13)):
                    ret = new ClmFulfillmentNotFoundException(methodeName, description);
                    break;

                case (unchecked((int)0x9000fc0e)):
                    ret = new ClmActivatableNotFoundException(methodeName, description);
                    break;

                case (unchecked((int)0x9000ffe1)):
                    ret = new ClmStartDateForFeatureNotReachedException(methodeName, description);
                    break;

                case (unchecked((int)0x9000ffeb)):
                    ret = new ClmOldFeatureVersionException(methodeName, description);
                    break;

                case (unchecked((int)0x9000ff99)):
                    ret = new ClmTerminalServerRemoteSessionNotAllowed(methodeName, description);
                    break;

                case (unchecked((int)0x9000fbf7)): // commitOfflineFile error
                    ret = new ClmCommitOfflineFileException(methodeName, description);
                    break;

                case (unchecked((int)0x9000fbf6)): // writeOfflineFile error
                    ret = new ClmWriteOfflineFileException(methodeName, description);
                    break;

                case (unchecked((int)0x9000fbf5)): // readOfflineFile error
                    ret = new ClmReadOfflineFileException(methodeName, description);
                    break;

                case (unchecked((int)0x9000fbf4)): // PreparedRequestNotfound error
                    ret = new ClmPreparedRequestNotfoundException(methodeName, description);
                    break;

                case (unchecked((int)0x9000fbf3)): // OfflineResponseAlreadyProcessed error
                    ret = new ClmOfflineResponseAlreadyProcessedException(methodeName, description);
                    break;

                case (unchecked((int)0x9000fbf2)):
                    ret = new ClmCannotProcessResponseLocalException(methodeName, description);
                    break;

                case (unchecked((int)0x9000fbf1)):
                    ret = new ClmCannotProcessResponseServerException(methodeName, description);
                    break;

                case (unchecked((int)0x9000fbf0)):  // responseUnavailable
                    ret = new ClmResponseUnavailableException(methodeName, description);
                    break;

                case (unchecked((int)0x9000fbef)):  // offlineFileNotPrepared
                    ret = new ClmOfflineFileNotPreparedException(methodeName, description);
                    break;

                case (unchecked((int)0x9000fbee)):  // offlineDongleMigration
                    ret = new ClmOfflineDongleMigrationException(methodeName, description);
                    break;

                case (unchecked((int)0x9000fbed)):  // noActiveFulfillment
                    ret = new ClmNoActiveFufillmentException(methodeName, description);
                    break;

                default:
                    ret = new ClmException(hr, methodeName, description);
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Wraps an arbitrary exception, keeping e as InnerException: null gives null, WSE
        /// asynchronous or response-processing failures and timeouts become
        /// ClmRemoteCommunicationException with its fixed code, and anything else becomes a generic
        /// ClmException with no code of its own.
        /// </summary>
        public static ClmException CreateException(Exception e)
        {
            if (e == null)
                return null;

            // System.TimeoutException is grouped with the WSE types, so any timeout, whatever its
            // source, is reported as a communication failure.
            if (e is Microsoft.Web.Services3.AsynchronousOperationException || e is Microsoft.Web.Services3.ResponseProcessingException || e is System.TimeoutException)
                return new ClmRemoteCommunicationException(e);

            return new ClmException(e);
        }

        /// <summary>
        /// Rebuilds an exception from a node in the shape CreateXmlNode writes; returns null when
        /// the node or its hr attribute is missing.
        /// </summary>
        public static ClmException CreateException(System.Xml.XmlNode node)
        {
            if (node == null || node.Attributes["hr"] == null)
                return null;

            // Parses base-16 text into an int; eight-digit values above 7FFFFFFF come back
            // negative, so "9000FBF8" equals unchecked((int)0x9000fbf8) and matches the case
            // constants. Text that is not valid hex throws FormatException.
            int hr = Convert.ToInt32(node.Attributes["hr"].Value, 16);
            string description = null;
            string methodeName = null;
            string type = null;

            // we need a special handling for ClmIPStatusException, ClmHttpStatusException,
            // ClmInvalidProxySettingsException, ClmProxySettingsMismatchException,
            // ClmProxyRequiresAuthenticationException, ClmMissingProxySettingsException
            // and ClmObsoleteProxySettingsException because they share the same error code:
            type = node.Attributes["Type"] != null ? node.Attributes["Type"].Value : null;
            // Absent attributes leave methodeName and description null rather than failing.
            methodeName = node.Attributes["MethodeName"] != null ? node.Attributes["MethodeName"].Value : null;
            description = node.Attributes["Description"] != null ? node.Attributes["Description"].Value : null;

            // The shared code alone cannot pick a subclass, so Type is compared with the full type
            // names CreateXmlNode stores via GetType().ToString(); without a Type the code falls
            // through to CreateClmException, which has no case for it and returns a generic
            // ClmException.
            if (hr == unchecked((int)0x9000fbf8) && !String.IsNullOrEmpty(type))
            {
                if (type == typeof(ClmIPStatusException).ToString())
                {
                    // Status holds the enum member name written by CreateXmlNode and Enum.Parse
                    // turns it back into the value; this branch, like the proxy branches below,
                    // expects its extra attribute to be present on the node.
                    return new ClmIPStatusException(methodeName, description, (IPStatus)Enum.Parse(typeof(IPStatus), node.Attributes["Status"].Value));
                }
                else if (type == typeof(ClmHttpStatusException).ToString())
                {
                    return new ClmHttpStatusException(methodeName, description, (HttpStatusCode)Enum.Parse(typeof(HttpStatusCode), node.Attributes["Status"].Value));
                }
                else if (type == typeof(ClmInvalidProxySettingsException).ToString())
                {
                    return new ClmInvalidProxySettingsException(methodeName, description);
                }
                else if (type == typeof(ClmProxySettingsMismatchException).ToString())
                {
                    // ConfSettings and SystemSettings are both read here, matching the two
                    // attributes CreateXmlNode writes for this type.
                    return new ClmProxySettingsMismatchException(methodeName, description, node.Attributes["ConfSettings"].Value, node.Attributes["SystemSettings"].Value);
                }
                else if (type == typeof(ClmProxyRequiresAuthenticationException).ToString())
                {
                    return new ClmProxyRequiresAuthenticationException(methodeName, description, node.Attributes["Proxy"].Value);
                }
                else if (type == typeof(ClmMissingProxySettingsException).ToString())
                {
                    return new ClmMissingProxySettingsException(methodeName, description, node.Attributes["Proxy"].Value);
                }
                else if (type == typeof(ClmObsoleteProxySettingsException).ToString())
                {
                    return new ClmObsoleteProxySettingsException(methodeName, description, node.Attributes["ConfSettings"].Value);
                }
                else
                {
                    // A Type naming no known subclass keeps the shared code on a generic
                    // ClmException.
                    return new ClmException(hr, methodeName, description);
                }
            }
            else
                return CreateClmException(hr, methodeName, description);
        }

        /// <summary>
        /// Serializes e into an element owned by its own new XmlDocument; the node is not attached
        /// to that document's tree, and a caller inserting it into another document has to import
        /// it first. Returns null for a null e.
        /// </summary>
        public static System.Xml.XmlNode CreateXmlNode(string methodeName, ClmException e, string elementName, string ns)
        {
            System.Xml.XmlDocument doc = null;
            System.Xml.XmlNode node = null;
            System.Xml.XmlAttribute attribute = null;

            if (e == null)
                return null;

            doc = new System.Xml.XmlDocument();
            node = doc.CreateNode(System.Xml.XmlNodeType.Element, elementName, ns);

            // create attribute hr:
            attribute = doc.CreateAttribute("hr");
            // Written as hex without a prefix so CreateException(XmlNode) can read it back with
            // base 16; a negative code prints as its eight-digit two's-complement form, such as
            // "9000FBF8".
            attribute.Value = e.HResult.ToString("X");
            node.Attributes.Append(attribute);

            // create type attribute:
            attribute = doc.CreateAttribute("Type");
            // The full type name is what CreateException(XmlNode) compares against to separate
            // subclasses that share a code.
            attribute.Value = e.GetType().ToString();
            node.Attributes.Append(attribute);

            // create method name attribute:
            attribute = doc.CreateAttribute("MethodeName");

            string nodeMethodeName;
            // A method name stored on the exception wins over the one passed in; the overload
            // without methodeName passes null here.
            if (!String.IsNullOrEmpty(e.MethodeName))
                nodeMethodeName = e.MethodeName;
            else
                nodeMethodeName = methodeName;
            attribute.Value = nodeMethodeName;
            node.Attributes.Append(attribute);

            // create description attribute:
            attribute = doc.CreateAttribute("Description");

            string nodeDescription;
            // Falls back to Message when Description is null or empty, so a wrapped foreign
            // exception still carries its text.
            if (!String.IsNullOrEmpty(e.Description))
                nodeDescription = e.Description;
            else
                nodeDescription = e.Message;

            attribute.Value = nodeDescription;
            node.Attributes.Append(attribute);

            // special handling for exceptions that transfer a more detailed
            // error code status
            if (e is ClmIPStatusException)
            {
                // Only the subclasses with extra state add attributes, under the same names
                // CreateException(XmlNode) reads; ClmInvalidProxySettingsException has no extra
                // state and gets none. The checked types are unrelated siblings, so the order of
                // these checks does not matter.
                attribute = doc.CreateAttribute("Status");
                // Enum ToString gives the member name, which Enum.Parse accepts on the reading
                // side.
                attribute.Value = ((ClmIPStatusException)e).Status.ToString();
                node.Attributes.Append(attribute);
            }
            else if (e is ClmHttpStatusException)
            {
                attribute = doc.CreateAttribute("Status");
                attribute.Value = ((ClmHttpStatusException)e).Status.ToString();
                node.Attributes.Append(attribute);
            }
            else if (e is ClmProxySettingsMismatchException)
            {
                attribute = doc.CreateAttribute("ConfSettings");
                attribute.Value = ((ClmProxySettingsMismatchException)e).ConfSettings;
                node.Attributes.Append(attribute);

                attribute = doc.CreateAttribute("SystemSettings");
                attribute.Value = ((ClmProxySettingsMismatchException)e).SystemSettings;
                node.Attributes.Append(attribute);
            }
            else if (e is ClmProxyRequiresAuthenticationException)
            {
                attribute = doc.CreateAttribute("Proxy");
                attribute.Value = ((ClmProxyRequiresAuthenticationException)e).Proxy;
                node.Attributes.Append(attribute);
            }
            else if (e is ClmMissingProxySettingsException)
            {
                attribute = doc.CreateAttribute("Proxy");
                attribute.Value = ((ClmMissingProxySettingsException)e).Proxy;
                node.Attributes.Append(attribute);
            }
            else if (e is ClmObsoleteProxySettingsException)
            {
                attribute = doc.CreateAttribute("ConfSettings");
                attribute.Value = ((ClmObsoleteProxySettingsException)e).ConfSettings;
                node.Attributes.Append(attribute);
            }

            return node;
        }

        public static System.Xml.XmlNode CreateXmlNode(ClmException e, string elementName, string ns)
        {
            // Passes null as the fallback method name, so the MethodeName attribute comes only
            // from e.MethodeName.
            return CreateXmlNode(null, e, elementName, ns);
        }


        /// <summary>
        /// Picks a message for the wrapping constructors: for a WSE asynchronous or
        /// response-processing exception with an inner exception it steps down one level, returns
        /// the WSE065 text found one level further down if any, and otherwise the first inner
        /// exception's message. Other exceptions give their own Message, and null gives an empty
        /// string.
        /// </summary>
        protected static string ExtractMessage(Exception e)
        {
            string errString;

            if (e is Microsoft.Web.Services3.AsynchronousOperationException || e is Microsoft.Web.Services3.ResponseProcessingException)
            {
                if (e.InnerException != null)
                {
                    // Reassigns the parameter, so the WSE065 lookup below reads the inner
                    // exception of this inner exception.
                    e = e.InnerException;

                    // a WSE065 error message is reduced to its first two sentences:
                    errString = ExtractWSEMessage(e.InnerException, "WSE065", 2);
                    if (!string.IsNullOrEmpty(errString))
                    {
                        return errString;
                    }
                    return e.Message;
                }
            }

            // Also reached by a WSE exception without an inner exception, which then uses its own
            // Message.
            return e != null ? e.Message : string.Empty;
        }

        /// <summary>
        /// Returns the message of e after the prefix wse plus a colon, cut after its first
        /// countSentences periods and trimmed; empty when e, its message or wse is null or empty,
        /// or when the prefix does not match. Example: "WSE065: First. Second. Third." with count 2
        /// leaves " First. Second. Third.", periods at 6, 14 and 21; the loop stops with idx_end
        /// 14, so Substring(0, 15) and Trim give "First. Second.".
        /// </summary>
        protected static string ExtractWSEMessage(Exception e, string wse, int countSentences)
        {
            string errString = null;
            int idx, idx_end;

            if (e != null && !string.IsNullOrEmpty(e.Message) && !string.IsNullOrEmpty(wse))
            {
                errString = e.Message;
                // Appending the colon keeps a request for WSE065 from matching a message that
                // starts with WSE0650.
                wse += ":";

                if (errString.StartsWith(wse, StringComparison.InvariantCulture))
                {
                    errString = errString.Substring(wse.Length);

                    // remove certain number of sentences:
                    idx_end = 0;
                    idx = errString.IndexOf('.');
                    // The loop also ends when no further period exists, or at once when
                    // countSentences is zero or less or the text begins with a period; idx_end
                    // then stays 0 and nothing is cut.
                    while (countSentences > 0 && idx > 0)
                    {
                        countSentences--;
                        idx_end = idx;
                        idx = errString.IndexOf('.', idx + 1);
                    }

                    // With fewer periods than requested, the cut falls after the last one found;
                    // with none, the whole remainder is kept.
                    if (idx_end > 0)
                    {
                        errString = errString.Substring(0, idx_end + 1);
                    }

                    return errString.Trim();
                }
            }
            return string.Empty;
        }
    }

    /// <summary>
    /// Each of these subclasses passes one fixed code to the base constructor and
    /// CreateClmException maps the same code back to the same type, so a new subclass needs a
    /// matching case there.
    /// </summary>
    [Serializable]
    public class ClmLicenseServerNotFoundException : ClmException
    {
        public ClmLicenseServerNotFoundException(string methodeName, string description)
            : base(unchecked((int)0x9000fffd), methodeName, description)
        {
        }
    }

    [Serializable]
    public class ClmActivationIdNotFoundException : ClmException
    {
        public ClmActivationIdNotFoundException(string methodeName, string description)
            : base(unchecked((int)0x9000fc14), methodeName, description)
        {
        }
    }

    [Serializable]
    public class ClmFulfillmentNotFoundException : ClmException
    {

        public ClmFulfillmentNotFoundException(string methodeName, string description)
            : base(unchecked((int)0x9000fc13), methodeName, description)
        {
        }
    }

    [Serializable]
    public class ClmActivatableNotFoundException : ClmException
    {
        public ClmActivatableNotFoundException(string methodeName, string description)
            : base(unchecked((int)0x9000fc0e), methodeName, description)
        {
        }
    }

    [Serializable]
    public class ClmMaximumNumberOfUsersReachedException : ClmException
    {
        public ClmMaximumNumberOfUsersReachedException(string methodeName, string description)
            : base(unchecked((int)0x9000fffc), methodeName, description)
        {
        }
    }

    [Serializable]
    public class ClmNoSuchFeatureExistsException : ClmException
    {
        public ClmNoSuchFeatureExistsException(string methodeName, string description)
            : base(unchecked((int)0x9000fffb), methodeName, description)
        {
        }
    }

    [Serializable]
    public class ClmStartDateForFeatureNotReachedException : ClmException
    {
        public ClmStartDateForFeatureNotReachedException(string methodeName, string description)
            : base(unchecked((int)0x9000ffe1), methodeName, description)
        {
        }
    }

    [Serializable]
    public class ClmOldFeatureVersionException : ClmException
    {
        public ClmOldFeatureVersionException(string methodeName, string description)
            : base(unchecked((int)0x9000ffeb), methodeName, description)
        {
        }
    }

    [Serializable]
    public class ClmTerminalServerRemoteSessionNotAllowed : ClmException
    {
        public ClmTerminalServerRemoteSessionNotAllowed(string methodeName, string description)
            : base(unchecked((int)0x9000ff99), methodeName, description)
        {
        }
    }

    [Serializable]
    public class ClmExpired : ClmException
    {
        public ClmExpired(string methodeName, string description)
            : base(unchecked((int)0x9000fff6), methodeName, description)
        {
        }
    }

    [Serializable]
    public class ClmTimeOutException : ClmException
    {
        public ClmTimeOutException(string methodeName, string description)
            : base(unchecked((int)0x9000ff75), methodeName, description)
        {
        }
    }

    [Serializable]
    public class ClmRemoteCommunicationException : ClmException
    {
        /// <summary>
        /// Protected constructors let subclasses such as ClmRemoteSecurityException supply their
        /// own code while keeping this type as base; the public ones fix the code to 0x9000fbff,
        /// which CreateException(Exception) uses for WSE failures and timeouts.
        /// </summary>
        protected ClmRemoteCommunicationException(int hr, string description, Exception e)
            : base(hr, description, e)
        {
        }

        protected ClmRemoteCommunicationException(int hr, string description)
            : base(hr, description)
        {
        }

        protected ClmRemoteCommunicationException(int hr, Exception e)
            : base(hr, e)
        {
        }

        protected ClmRemoteCommunicationException(int hr, string methodeName, string description)
            : base(hr, methodeName, description)
        {
        }

        public ClmRemoteCommunicationException(string description, Exception e)
            : base(unchecked((int)0x9000fbff), description, e)
        {
        }

        public ClmRemoteCommunicationException(string description)
            : base(unchecked((int)0x9000fbff), description)
        {
        }

        public ClmRemoteCommunicationException(Exception e)
            : base(unchecked((int)0x9000fbff), e)
        {
        }

        public ClmRemoteCommunicationException(string methodeName, string description)
            : base(unchecked((int)0x9000fbff), methodeName, description)
        {
        }
    }

    /// <summary>
    /// Shares the communication base class but carries its own code, 0x9000fbfc, in all four
    /// constructors.
    /// </summary>
    [Serializable]
    public class ClmRemoteSecurityException : ClmRemoteCommunicationException
    {
        public ClmRemoteSecurityException(string description, Exception e)
            : base(unchecked((int)0x9000fbfc), description, e)
        {
        }

        public ClmRemoteSecurityException(string description)
            : base(unchecked((int)0x9000fbfc), description)
        {
        }

        public ClmRemoteSecurityException(Exception e)
            : base(unchecked((int)0x9000fbfc), e)
        {
        }

        public ClmRemoteSecurityException(string methodeName, string description)
            : base(unchecked((int)0x9000fbfc), methodeName, description)
        {
        }
    }

    [Serializable]
    public class ClmInvalidEntitlementId : ClmException
    {
        public ClmInvalidEntitlementId(string methodeName, string description)
            : base(unchecked((int)0x9000fc03), methodeName, description)
        {
        }
    }

    [Serializable]
    public class ClmEntitlementIdNotRegistered : ClmException
    {
        public ClmEntitlementIdNotRegistered(string methodeName, string description)
            : base(unchecked((int)0x9000fc02), methodeName, description)
        {
        }
    }

    [Serializable]
    public class ClmFulfillmentDisabled : ClmException
    {
        public ClmFulfillmentDisabled(string methodeName, string description)
            : base(unchecked((int)0x9000fbfe), methodeName, description)
        {
        }
    }

    [Serializable]
    public class ClmFulfillmentBorrowed : ClmException
    {
        public ClmFulfillmentBorrowed(string methodeName, string description)
            : base(unchecked((int)0x9000fbfd), methodeName, description)
        {
        }
    }

    [Serializable]
    public class ClmVersionLimitAppBuildDate : ClmException
    {
        public ClmVersionLimitAppBuildDate(string methodeName, string description)
            : base(unchecked((int)0x9000fc0f), methodeName, description)
        {
        }
    }

    [Serializable]
    public class ClmVersionLimitEntitlementID : ClmException
    {
        public ClmVersionLimitEntitlementID(string methodeName, string description)
            : base(unchecked((int)0x9000fbfb), methodeName, description)
        {
        }
    }

    [Serializable]
    public class ClmVersionLimitActivationID : ClmException
    {
        public ClmVersionLimitActivationID(string methodeName, string description)
            : base(unchecked((int)0x9000fbfa), methodeName, description)
        {
        }
    }

    /// <summary>
    /// This and the following six subclasses all use 0x9000fbf8, so on the reading side they are
    /// told apart only by the Type attribute, and their extra values travel as separate attributes.
    /// </summary>
    [Serializable]
    public class ClmIPStatusException : ClmException
    {
        /// <summary>
        /// Serialized by name in the Status attribute and parsed back with Enum.Parse.
        /// </summary>
        private IPStatus _status;
        public IPStatus Status
        {
            get { return _status; }
            set { _status = value; }
        }

        public ClmIPStatusException(string methodeName, string description, IPStatus status)
            : base(unchecked((int)0x9000fbf8), methodeName, description)
        {
            Status = status;
        }
    }

    [Serializable]
    public class ClmHttpStatusException : ClmException
    {
        private HttpStatusCode _status;
        public HttpStatusCode Status
        {
            get { return _status; }
            set { _status = value; }
        }

        public ClmHttpStatusException(string methodeName, string description, HttpStatusCode status)
            : base(unchecked((int)0x9000fbf8), methodeName, description)
        {
            Status = status;
        }
    }

    /// <summary>
    /// Carries no extra value, so only the Type attribute distinguishes it from the other
    /// 0x9000fbf8 subclasses.
    /// </summary>
    [Serializable]
    public class ClmInvalidProxySettingsException : ClmException
    {
        public ClmInvalidProxySettingsException(string methodeName, string description)
            : base(unchecked((int)0x9000fbf8), methodeName, description)
        {
        }
    }

    [Serializable]
    public class ClmProxySettingsMismatchException : ClmException
    {
        /// <summary>
        /// Written as the ConfSettings and SystemSettings attributes, both read back when the node
        /// is parsed.
        /// </summary>
        private string _confSettings;
        private string _systemSettings;

        public string ConfSettings
        {
            get { return _confSettings; }
            set { _confSettings = value; }
        }

        public string SystemSettings
        {
            get { return _systemSettings; }
            set { _systemSettings = value; }
        }

        public ClmProxySettingsMismatchException(string methodeName, string description, string confSettings, string systemSettings)
            : base(unchecked((int)0x9000fbf8), methodeName, description)
        {
            ConfSettings = confSettings;
            SystemSettings = systemSettings;
        }
    }

    [Serializable]
    public class ClmProxyRequiresAuthenticationException : ClmException
    {
        /// <summary>
        /// Written to and read from the Proxy attribute.
        /// </summary>
        private string _proxy;
        public string Proxy
        {
            get { return _proxy; }
            set { _proxy = value; }
        }

        public ClmProxyRequiresAuthenticationException(string methodeName, string description, string proxy)
            : base(unchecked((int)0x9000fbf8), methodeName, description)
        {
            Proxy = proxy;
        }
    }

    [Serializable]
    public class ClmMissingProxySettingsException : ClmException
    {
        private string _proxy;
        public string Proxy
        {
            get { return _proxy; }
            set { _proxy = value; }
        }

        public ClmMissingProxySettingsException(string methodeName, string description, string proxy)
            : base(unchecked((int)0x9000fbf8), methodeName, description)
        {
            Proxy = proxy;
        }
    }

    [Serializable]
    public class ClmObsoleteProxySettingsException : ClmException
    {
        private string _confSettings;
        public string ConfSettings
        {
            get { return _confSettings; }
            set { _confSettings = value; }
        }

        public ClmObsoleteProxySettingsException(string methodeName, string description, string confSettings)
            : base(unchecked((int)0x9000fbf8), methodeName, description)
        {
            ConfSettings = confSettings;
        }
    }

    /// <summary>
    /// The offline-file subclasses from here on use consecutive codes from 0x9000fbf7 down to
    /// 0x9000fbed, each with its own case in CreateClmException.
    /// </summary>
    [Serializable]
    public class ClmCommitOfflineFileException : ClmException
    {
        public ClmCommitOfflineFileException(string methodeName, string description)
            : base(unchecked((int)0x9000fbf7), methodeName, description)
        {
        }
    }

    [Serializable]
    public class ClmWriteOfflineFileException : ClmException
    {

        public ClmWriteOfflineFileException(string methodeName, string description)
            : base(unchecked((int)0x9000fbf6), methodeName, description)
        {
        }
    }

    [Serializable]
    public class ClmReadOfflineFileException : ClmException
    {

        public ClmReadOfflineFileException(string methodeName, string description)
            : base(unchecked((int)0x9000fbf5), methodeName, description)
        {
        }
    }

    [Serializable]
    public class ClmPreparedRequestNotfoundException : ClmException
    {

        public ClmPreparedRequestNotfoundException(string methodeName, string description)
            : base(unchecked((int)0x9000fbf4), methodeName, description)
        {
        }
    }

    [Serializable]
    public class ClmOfflineResponseAlreadyProcessedException : ClmException
    {

        public ClmOfflineResponseAlreadyProcessedException(string methodeName, string description)
            : base(unchecked((int)0x9000fbf3), methodeName, description)
        {
        }
    }

    [Serializable]
    public class ClmCannotProcessResponseLocalException : ClmException
    {

        public ClmCannotProcessResponseLocalException(string methodeName, string description)
            : base(unchecked((int)0x9000fbf2), methodeName, description)
        {
        }
    }

    [Serializable]
    public class ClmCannotProcessResponseServerException : ClmException
    {

        public ClmCannotProcessResponseServerException(string methodeName, string description)
            : base(unchecked((int)0x9000fbf1), methodeName, description)
        {
        }
    }

    [Serializable]
    public class ClmResponseUnavailableException : ClmException
    {

        public ClmResponseUnavailableException(string methodeName, string description)
            : base(unchecked((int)0x9000fbf0), methodeName, description)
        {
        }
    }

    [Serializable]
    public class ClmOfflineFileNotPreparedException : ClmException
    {

        public ClmOfflineFileNotPreparedException(string methodeName, string description)
            : base(unchecked((int)0x9000fbef), methodeName, description)
        {
        }
    }

    [Serializable]
    public class ClmOfflineDongleMigrationException : ClmException
    {

        public ClmOfflineDongleMigrationException(string methodeName, string description)
            : base(unchecked((int)0x9000fbee), methodeName, description)
        {
        }
    }

    [Serializable]
    public class ClmNoActiveFufillmentException : ClmException
    {
        public ClmNoActiveFufillmentException(string methodeName, string description)
            : base(unchecked((int)0x9000fbed), methodeName, description)
        {
        }
    }
}
