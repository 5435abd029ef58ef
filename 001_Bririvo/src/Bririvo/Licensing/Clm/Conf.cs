/*
 * Holds one licensing client configuration and moves it between three forms: an XML document
 * through XmlSerializer, a readable text line from ToString, and a deep copy from Clone. The
 * service credential and the proxy setting each keep a plain and an encrypted form, and both forms
 * are serialized. The two forms stay matched only when the caller runs the Encrypt methods before
 * writing and the Decrypt methods after reading. CompareTo orders two instances field by field,
 * and Equals, the operators and the static Compare are all built on it.
 */
using System;
using System.Text;
using System.Xml.Serialization;

namespace Bririvo.Licensing.Clm {
  /// <summary>
  /// All serialized elements go in this XML namespace, so a document read back must use the same
  /// namespace for its fields to bind.
  /// </summary>
  [XmlRoot(Namespace="urn:com.bririvo:clm/libclm")]
  [Serializable()]
  public sealed class Conf : ICloneable, IComparable<Conf> {

    /// <summary>
    /// Like most members below, this is a backing field with a pass-through property. The Order
    /// value on each XmlElement fixes the position of that element in the XML that XmlSerializer
    /// writes and reads.
    /// </summary>
    string appProduct = null;
    [XmlElement(Order=0)]
    public string AppProduct {
      get { return appProduct; }
      set {
        appProduct = value;
      }
    }

    string appVersion = null;
    [XmlElement(Order=1)]
    public string AppVersion {
      get { return appVersion; }
      set {
        appVersion = value;
      }
    }

    /// <summary>
    /// Nullable so that a document without the element leaves the date unset instead of storing
    /// DateTime.MinValue.
    /// </summary>
    DateTime? appBuildDate = null;
    [XmlElement(Order=2)]
    public DateTime? AppBuildDate {
      get { return appBuildDate; }
      set {
        appBuildDate = value;
        // An Unspecified kind is normalized at once, so the stored value always has Local or Utc
        // kind. ToLocalTime treats an Unspecified value as UTC: 12:00 Unspecified becomes 12:00
        // UTC shown in local time, with Local kind. Values that already carry Local or Utc kind
        // are kept as they are.
        if(appBuildDate != null && appBuildDate.Value.Kind == DateTimeKind.Unspecified) {
          appBuildDate = appBuildDate.Value.ToLocalTime();
        }
      }
    }

    string appLanguage = null;
    [XmlElement(Order=3)]
    public string AppLanguage {
      get { return appLanguage; }
      set {
        appLanguage = value;
      }
    }

    string appSupportFeature = null;
    [XmlElement(Order=4)]
    public string AppSupportFeature {
      get { return appSupportFeature; }
      set {
        appSupportFeature = value;
      }
    }

    string urlFNOServices = null;
    [XmlElement(Order=5)]
    public string UrlFNOServices {
      get { return urlFNOServices; }
      set {
        urlFNOServices = value;
      }
    }

    string urlSAPServices = null;
    [XmlElement(Order=6)]
    public string UrlSAPServices {
      get { return urlSAPServices; }
      set {
        urlSAPServices = value;
      }
    }

    string urlSpecDongleMigration = null;
    [XmlElement(Order=7)]
    public string UrlSpecDongleMigration {
      get { return urlSpecDongleMigration; }
      set {
        urlSpecDongleMigration = value;
      }
    }

    /// <summary>
    /// Plain form of the service credential. It is serialized next to its encrypted twin, and the
    /// two change together only through EncryptServiceCredential and DecryptServiceCredential.
    /// </summary>
    string serviceCredential = null;
    [XmlElement(Order=8)]
    public string ServiceCredential {
      get { return serviceCredential; }
      set {
        serviceCredential = value;
      }
    }

    string serviceCredentialEncrypted = null;
    [XmlElement(Order=9)]
    public string ServiceCredentialEncrypted {
      get { return serviceCredentialEncrypted; }
      set {
        serviceCredentialEncrypted = value;
      }
    }

    /// <summary>
    /// Defaults to 0 when the element is absent. CompareTo compares it by plain int subtraction.
    /// </summary>
    int requestTimeout = default;
    [XmlElement(Order=10)]
    public int RequestTimeout {
      get { return requestTimeout; }
      set {
        requestTimeout = value;
      }
    }

    /// <summary>
    /// A ';'-separated setting. When it has at least four fields, the fourth field is the one the
    /// proxy Encrypt and Decrypt methods pass through StringProtector, and the other fields stay as
    /// they are.
    /// </summary>
    string proxy = null;
    [XmlElement(Order=11)]
    public string Proxy {
      get { return proxy; }
      set {
        proxy = value;
      }
    }

    string proxyEncrypted = null;
    [XmlElement(Order=12)]
    public string ProxyEncrypted {
      get { return proxyEncrypted; }
      set {
        proxyEncrypted = value;
      }
    }

    /// <summary>
    /// Read-only and derived from other members, so it is excluded from XML. Otherwise
    /// XmlSerializer would try to write it and find no setter to read it back.
    /// </summary>
    [XmlIgnore]
    public bool ProxyAuthentication {
      get {
        string[] parts = null;
        string setting = null;
        // The plain setting is preferred. The encrypted one is used only when proxy is null or
        // empty, and encryption leaves the field count unchanged, so either form gives the same
        // answer.
        setting = string.IsNullOrEmpty(proxy) ? proxyEncrypted : proxy;
        // True only for four or more fields: "a;b;c;d" gives true, and "a;b;c" or an empty setting
        // gives false. Split never returns null, so only the length test decides.
        return string.IsNullOrEmpty(setting) ? false : (parts = setting.Split(new char[]{ ';' })) != null && parts.Length >= 4;
      }
    }

    ConfJob defaultJob = null;
    [XmlElement(Order=13)]
    public ConfJob DefaultJob {
      get { return defaultJob; }
      set {
        defaultJob = value;
      }
    }

    /// <summary>
    /// A ushort, so the XML value must lie between 0 and 65535 or deserialization fails.
    /// </summary>
    ushort defaultBorrowingNumberOfDays = default;
    [XmlElement(Order=14)]
    public ushort DefaultBorrowingNumberOfDays {
      get { return defaultBorrowingNumberOfDays; }
      set {
        defaultBorrowingNumberOfDays = value;
      }
    }

    /// <summary>
    /// Compared in CompareTo through its int cast and written by ToString with its own string form.
    /// </summary>
    ClmOperation vmPermittedOperations = default;
    [XmlElement(Order=15)]
    public ClmOperation VMPermittedOperations {
      get { return vmPermittedOperations; }
      set {
        vmPermittedOperations = value;
      }
    }

    string regKeyProductDescriptions = null;
    [XmlElement(Order=16)]
    public string RegKeyProductDescriptions {
      get { return regKeyProductDescriptions; }
      set {
        regKeyProductDescriptions = value;
      }
    }

    /// <summary>
    /// Booleans default to false when the element is absent. CompareTo orders false before true.
    /// </summary>
    bool permitRehostUnregisteredEntitlements = default;
    [XmlElement(Order=17)]
    public bool PermitRehostUnregisteredEntitlements {
      get { return permitRehostUnregisteredEntitlements; }
      set {
        permitRehostUnregisteredEntitlements = value;
      }
    }

    ConfHeartbeat heartbeatVerifyActivations = null;
    [XmlElement(Order=18)]
    public ConfHeartbeat HeartbeatVerifyActivations {
      get { return heartbeatVerifyActivations; }
      set {
        heartbeatVerifyActivations = value;
      }
    }

    ConfHeartbeat heartbeatVerifyPendingFeatures = null;
    [XmlElement(Order=19)]
    public ConfHeartbeat HeartbeatVerifyPendingFeatures {
      get { return heartbeatVerifyPendingFeatures; }
      set {
        heartbeatVerifyPendingFeatures = value;
      }
    }

    ConfSystemTimeSynchronization systemTimeSynchronization = null;
    [XmlElement(Order=20)]
    public ConfSystemTimeSynchronization SystemTimeSynchronization {
      get { return systemTimeSynchronization; }
      set {
        systemTimeSynchronization = value;
      }
    }

    bool skipSupportFeatureVerificaton = default;
    [XmlElement(Order=21)]
    public bool SkipSupportFeatureVerificaton {
      get { return skipSupportFeatureVerificaton; }
      set {
        skipSupportFeatureVerificaton = value;
      }
    }

    /// <summary>
    /// Deep-copied by Clone through its own Clone and ordered in CompareTo through
    /// ConfGracefulHandling.Compare.
    /// </summary>
    ConfGracefulHandling gracefulHandling = null;
    [XmlElement(Order=22)]
    public ConfGracefulHandling GracefulHandling {
      get { return gracefulHandling; }
      set {
        gracefulHandling = value;
      }
    }

    ConfHeartbeat heartbeatVerifyGracePeriod = null;
    [XmlElement(Order=23)]
    public ConfHeartbeat HeartbeatVerifyGracePeriod {
      get { return heartbeatVerifyGracePeriod; }
      set {
        heartbeatVerifyGracePeriod = value;
      }
    }

    string loggingPath = null;
    [XmlElement(Order=24)]
    public string LoggingPath {
      get { return loggingPath; }
      set {
        loggingPath = value;
      }
    }

    /// <summary>
    /// XmlSerializer needs a public parameterless constructor to build the object before it sets
    /// properties. Every member starts null, zero or false.
    /// </summary>
    public Conf() {
      
    }

    /// <summary>
    /// Fills the plain credential from the encrypted one. When the encrypted value is null or
    /// empty, the plain value is left untouched rather than cleared.
    /// </summary>
    public void DecryptServiceCredential() {
      if(!string.IsNullOrEmpty(serviceCredentialEncrypted)) {
        serviceCredential = StringProtector.Decrypt(serviceCredentialEncrypted);
      }
    }

    /// <summary>
    /// Unlike the decrypt step, this step always overwrites its target. An empty or null plain
    /// credential sets the encrypted form to null, so no stale ciphertext outlives a removed
    /// credential.
    /// </summary>
    public void EncryptServiceCredential() {
      if(!string.IsNullOrEmpty(serviceCredential)) {
        serviceCredentialEncrypted = StringProtector.Encrypt(serviceCredential);
      }
      else {
        serviceCredentialEncrypted = null;
      }
    }

    /// <summary>
    /// Rebuilds the plain proxy setting from the encrypted one by decrypting only the fourth field.
    /// If the encrypted value is empty or has fewer than four fields, proxy keeps its previous
    /// value.
    /// </summary>
    public void DecryptProxyCredential() {
      string[] parts = null;
      StringBuilder sb = null;
      if(!string.IsNullOrEmpty(proxyEncrypted)) {
        // Split never returns null, so this test comes down to the field count. Any fields after
        // the fourth are copied through unchanged.
        if((parts = proxyEncrypted.Split(new char[]{ ';' })) != null && parts.Length >= 4) {
          parts[3] = StringProtector.Decrypt(parts[3]);
          sb = new StringBuilder();
          // Rejoins the fields with ';' after each one. The trailing separator is removed next, so
          // "a;b;c;x" is rebuilt with the same four fields and no extra empty field.
          foreach(string part in parts) {
            sb.Append(part);
            sb.Append(";");
          }
          sb.Remove(sb.Length - 1, 1);
          proxy = sb.ToString();
        }
      }
    }

    /// <summary>
    /// Mirror of DecryptProxyCredential that writes proxyEncrypted from proxy.
    /// </summary>
    public void EncryptProxyCredential() {
      string[] parts = null;
      StringBuilder sb = null;
      // Cleared first, so a setting that is empty or has fewer than four fields leaves no
      // encrypted form behind. In that case the setting is stored only in plain form.
      proxyEncrypted = null;
      if(!string.IsNullOrEmpty(proxy)) {
        if((parts = proxy.Split(new char[]{ ';' })) != null && parts.Length >= 4) {
          parts[3] = StringProtector.Encrypt(parts[3]);
          sb = new StringBuilder();
          foreach(string part in parts) {
            sb.Append(part);
            sb.Append(";");
          }
          // Every field was followed by ';', so exactly one trailing separator is removed. An
          // input of n fields yields n fields again.
          sb.Remove(sb.Length - 1, 1);
          proxyEncrypted = sb.ToString();
        }
      }
    }

    /// <summary>
    /// Builds one comma-separated "Name=value" line in a fixed order. Null strings concatenate as
    /// empty text, so an unset AppVersion appears as "AppVersion=". Nested objects appear only when
    /// present.
    /// </summary>
    public sealed override string ToString() {
      StringBuilder sb = null;

      sb = new StringBuilder();
      string s1, s2, s4, s5, s7, s8, s9, s10, s11;
      ConfHeartbeat h1, h2;
      ConfSystemTimeSynchronization c2;
      ConfHeartbeat h3;
      string s12;
      ushort n1;
      ConfJob j;
      string s6, s13;
      int n2;
      s1 = this.appProduct;
      sb.Append("AppProduct=" + s1);
      s2 = this.appVersion;
      sb.Append(", AppVersion=" + s2);
      {
        DateTime? dt = this.appBuildDate;
        // A null Nullable<DateTime> formats as an empty string, so an unset build date appears as
        // "AppBuildDate=" and raises no exception.
        sb.Append(", AppBuildDate=" + dt.ToString());
      }
      s4 = this.appLanguage;
      sb.Append(", AppLanguage=" + s4);
      {
        bool b = this.skipSupportFeatureVerificaton;
        sb.Append(", SkipSupportFeatureVerificaton=" + b);
      }
      s5 = this.appSupportFeature;
      sb.Append(", AppSupportFeature=" + s5);
      s7 = this.urlFNOServices;
      sb.Append(", UrlFNOServices=" + s7);
      s8 = this.urlSAPServices;
      sb.Append(", UrlSAPServices=" + s8);
      s9 = this.urlSpecDongleMigration;
      sb.Append(", UrlSpecDongleMigration=" + s9);
      s10 = this.serviceCredential;
      sb.Append(", ServiceCredential=" + s10);
      s11 = this.serviceCredentialEncrypted;
      sb.Append(", ServiceCredentialEncrypted=" + s11);
      n2 = this.requestTimeout;
      sb.Append(", RequestTimeout=" + n2);
      s6 = this.proxy;
      sb.Append(", Proxy=" + s6);
      s13 = this.proxyEncrypted;
      sb.Append(", ProxyEncrypted=" + s13);
      // Nested objects are added only when set, so a missing DefaultJob drops the whole pair
      // instead of printing an empty value.
      if(this.defaultJob != null) {
        j = this.defaultJob;
        sb.Append(", DefaultJob=" + j.ToString());
      }
      n1 = this.defaultBorrowingNumberOfDays;
      sb.Append(", DefaultBorrowingNumberOfDays=" + n1);
      // Formatted with the value's own string conversion, not with its int cast as CompareTo uses.
      sb.Append(", VMPermittedOperations=" + this.vmPermittedOperations);
      s12 = this.regKeyProductDescriptions;
      sb.Append(", RegKeyProductDescriptions=" + s12);
      if(this.heartbeatVerifyActivations != null) {
        h2 = this.heartbeatVerifyActivations;
        sb.Append(", HeartbeatVerifyActivations=" + h2.ToString());
      }
      if(this.heartbeatVerifyPendingFeatures != null) {
        h1 = this.heartbeatVerifyPendingFeatures;
        sb.Append(", HeartbeatVerifyPendingFeatures=" + h1.ToString());
      }
      if(this.systemTimeSynchronization != null) {
        c2 = this.systemTimeSynchronization;
        sb.Append(", SystemTimeSynchronization=" + c2.ToString());
      }
      if(this.heartbeatVerifyGracePeriod != null) {
        h3 = this.heartbeatVerifyGracePeriod;
        sb.Append(", HeartbeatVerifyGracePeriod=" + h3.ToString());
      }
      string s = loggingPath;
      sb.Append(", LoggingPath=" + s);
      return sb.ToString();
    }

    /// <summary>
    /// Returns a new Conf with value members copied and nested objects copied deeply through their
    /// own Clone methods. Strings are shared between copies, and that causes no problem because
    /// strings cannot be changed.
    /// </summary>
    public object Clone() {
      Conf clone = null;
      clone = new Conf();
      {
        string appProduct = this.appProduct;
        clone.appProduct = appProduct;
      }
      {
        string appVersion = this.appVersion;
        clone.appVersion = appVersion;
      }
      {
        DateTime? appBuildDate = this.appBuildDate;
        // Goes through the property setter, not the field. The source value already has Local or
        // Utc kind, so the normalization step changes nothing.
        clone.AppBuildDate = appBuildDate;
      }
      {
        string appLanguage = this.appLanguage;
        clone.appLanguage = appLanguage;
      }
      {
        string appSupportFeature = this.appSupportFeature;
        clone.appSupportFeature = appSupportFeature;
      }
      {
        bool skipSupportFeatureVerificaton = this.skipSupportFeatureVerificaton;
        clone.skipSupportFeatureVerificaton = skipSupportFeatureVerificaton;
      }
      {
        string urlFNOServices = this.urlFNOServices;
        clone.urlFNOServices = urlFNOServices;
      }
      {
        string urlSAPServices = this.urlSAPServices;
        clone.urlSAPServices = urlSAPServices;
      }
      {
        string urlSpecDongleMigration = this.urlSpecDongleMigration;
        clone.urlSpecDongleMigration = urlSpecDongleMigration;
      }
      {
        string serviceCredential = this.serviceCredential;
        clone.serviceCredential = serviceCredential;
      }
      {
        string serviceCredentialEncrypted = this.serviceCredentialEncrypted;
        clone.serviceCredentialEncrypted = serviceCredentialEncrypted;
      }
      {
        int requestTimeout = this.requestTimeout;
        clone.requestTimeout = requestTimeout;
      }
      {
        string proxy = this.proxy;
        clone.proxy = proxy;
      }
      {
        string proxyEncrypted = this.proxyEncrypted;
        clone.proxyEncrypted = proxyEncrypted;
      }
      // A null nested object stays null in the copy. A non-null one gets its own copy, so later
      // edits to one Conf never reach the other.
      if(this.defaultJob != null) {
        ConfJob j = (ConfJob) this.defaultJob.Clone();
        clone.defaultJob = j;
      }
      if(this.gracefulHandling != null) {
        ConfGracefulHandling g = (ConfGracefulHandling) this.gracefulHandling.Clone();
        clone.gracefulHandling = g;
      }
      {
        ushort defaultBorrowingNumberOfDays = this.defaultBorrowingNumberOfDays;
        clone.defaultBorrowingNumberOfDays = defaultBorrowingNumberOfDays;
      }
      {
        ClmOperation vmPermittedOperations = this.vmPermittedOperations;
        clone.vmPermittedOperations = vmPermittedOperations;
      }
      {
        string regKeyProductDescriptions = this.regKeyProductDescriptions;
        clone.regKeyProductDescriptions = regKeyProductDescriptions;
      }
      if(this.heartbeatVerifyActivations != null) {
        ConfHeartbeat h1 = (ConfHeartbeat) this.heartbeatVerifyActivations.Clone();
        clone.heartbeatVerifyActivations = h1;
      }
      if(this.heartbeatVerifyPendingFeatures != null) {
        ConfHeartbeat h1 = (ConfHeartbeat) this.heartbeatVerifyPendingFeatures.Clone();
        clone.heartbeatVerifyPendingFeatures = h1;
      }
      if(this.systemTimeSynchronization != null) {
        ConfSystemTimeSynchronization c2 = (ConfSystemTimeSynchronization) this.systemTimeSynchronization.Clone();
        clone.systemTimeSynchronization = c2;
      }
      if(this.heartbeatVerifyGracePeriod != null) {
        ConfHeartbeat h1 = (ConfHeartbeat) this.heartbeatVerifyGracePeriod.Clone();
        clone.heartbeatVerifyGracePeriod = h1;
      }
      {
        string loggingPath = this.loggingPath;
        clone.loggingPath = loggingPath;
      }
      return clone;
    }

    /// <summary>
    /// A null-tolerant wrapper around CompareTo. Two nulls compare equal, and null sorts before any
    /// instance: Compare(null, x) is -1 and Compare(x, null) is 1.
    /// </summary>
    public static int Compare(Conf objA, Conf objB) {
      int result = 0;
      if(object.ReferenceEquals(objA, null)) {
        if(object.ReferenceEquals(objB, null)) {
          result = 0;
        }
        else {
          result = -1;
        }
      }
      else {
        if(object.ReferenceEquals(objB, null)) {
          result = 1;
        }
        else {
          // Both arguments are non-null here, so the ArgumentNullException in CompareTo cannot
          // occur on this path.
          result = objA.CompareTo(objB);
        }
      }
      return result;
    }

    /// <summary>
    /// Orders instances lexicographically. Each field is compared only when every earlier one is
    /// equal, and the first difference decides the sign. The order is product, version, build date,
    /// language, support feature, the skip flag, the URLs, credentials, timeout, proxy, default
    /// job, graceful handling, borrowing days, operations, registry key, the heartbeats, time
    /// synchronization and logging path. This sequence differs from the XML Order. A null argument
    /// throws, so use the static Compare when nulls are possible.
    /// </summary>
    public int CompareTo(Conf other) {
      int result = 0;
      if(object.ReferenceEquals(other, null)) {
        throw new ArgumentNullException("other");
      }
      {
        string otherAppProduct = other.appProduct;
        // Ordinal comparison goes by character code and ignores culture. A null string sorts
        // before any non-null string, including the empty one, and two nulls compare equal.
        result = string.Compare(appProduct, otherAppProduct, StringComparison.Ordinal);
        if(result == 0) {
          string otherAppVersion = other.appVersion;
          result = string.Compare(appVersion, otherAppVersion, StringComparison.Ordinal);
          if(result == 0) {
            {
              // An unset date sorts before any set date. Two set dates compare by tick count
              // through DateTime.Compare.
              if(!appBuildDate.HasValue && !other.appBuildDate.HasValue) {
                result = 0;
              }
              else if(!appBuildDate.HasValue) {
                result = -1;
              }
              else if(!other.appBuildDate.HasValue) {
                result = 1;
              }
              else {
                result = System.DateTime.Compare(appBuildDate.Value, other.appBuildDate.Value);
              }
            }
            if(result == 0) {
              string otherAppSupportFeature, otherAppLanguage;
              bool b1, b2;
              otherAppLanguage = other.appLanguage;
              result = string.Compare(appLanguage, otherAppLanguage, StringComparison.Ordinal);
              if(result == 0) {
                otherAppSupportFeature = other.appSupportFeature;
                result = string.Compare(appSupportFeature, otherAppSupportFeature, StringComparison.Ordinal);
                if(result == 0) {
                  b2 = this.skipSupportFeatureVerificaton;
                  b1 = b2;
                  b2 = other.skipSupportFeatureVerificaton;
                  // bool.CompareTo puts false before true, so a Conf with the skip flag off sorts
                  // first when all earlier fields are equal.
                  result = b1.CompareTo(b2);
                  if(result == 0) {
                    string otherUrlFNOServices, otherUrlSAPServices, otherUrlSpecDongleMigration, otherServiceCredential, otherServiceCredentialEncrypted, otherProxy, otherRegKeyProductDescriptions;
                    otherUrlFNOServices = other.urlFNOServices;
                    result = string.Compare(urlFNOServices, otherUrlFNOServices, StringComparison.Ordinal);
                    if(result == 0) {
                      otherUrlSAPServices = other.urlSAPServices;
                      result = string.Compare(urlSAPServices, otherUrlSAPServices, StringComparison.Ordinal);
                      if(result == 0) {
                        otherUrlSpecDongleMigration = other.urlSpecDongleMigration;
                        result = string.Compare(urlSpecDongleMigration, otherUrlSpecDongleMigration, StringComparison.Ordinal);
                        if(result == 0) {
                          otherServiceCredential = other.serviceCredential;
                          result = string.Compare(serviceCredential, otherServiceCredential, StringComparison.Ordinal);
                          if(result == 0) {
                            otherServiceCredentialEncrypted = other.serviceCredentialEncrypted;
                            // Both credential forms take part, so two instances with the same
                            // plain credential still differ when only one of them has been
                            // encrypted.
                            result = string.Compare(serviceCredentialEncrypted, otherServiceCredentialEncrypted, StringComparison.Ordinal);
                            if(result == 0) {
                              int i1 = requestTimeout;
                              int i2;
                              i2 = other.requestTimeout;
                              // The sign of the difference gives the order: a timeout of 30
                              // against 60 gives -30, so the smaller timeout sorts first.
                              result = i1 - i2;
                              if(result == 0) {
                                otherProxy = other.proxy;
                                result = string.Compare(proxy, otherProxy, StringComparison.Ordinal);
                                if(result == 0) {
                                  string otherProxyEncrypted;
                                  otherProxyEncrypted = other.proxyEncrypted;
                                  result = string.Compare(proxyEncrypted, otherProxyEncrypted, StringComparison.Ordinal);
                                  if(result == 0) {
                                    {
                                      ConfJob otherDefaultJob;
                                      otherDefaultJob = other.defaultJob;
                                      // Handling of null nested objects is left to the nested
                                      // type's static Compare, the same pattern this class's own
                                      // Compare follows.
                                      result = ConfJob.Compare(defaultJob, otherDefaultJob);
                                    }
                                    if(result == 0) {
                                      {
                                        ConfGracefulHandling otherGracefulHandling;
                                        otherGracefulHandling = other.gracefulHandling;
                                        result = ConfGracefulHandling.Compare(gracefulHandling, otherGracefulHandling);
                                      }
                                      if(result == 0) {
                                        {
                                          ushort u1, u2;
                                          u2 = other.defaultBorrowingNumberOfDays;
                                          u1 = defaultBorrowingNumberOfDays;
                                          // Both ushort values are promoted to int before
                                          // subtraction, so 3 minus 10 gives -7 and does not wrap
                                          // around.
                                          result = u1 - u2;
                                          if(result == 0) {
                                            {
                                              ClmOperation o1, o2;
                                              o2 = other.vmPermittedOperations;
                                              o1 = vmPermittedOperations;
                                              // The operations values are compared through their
                                              // int casts, and the difference's sign gives the
                                              // order.
                                              result = (int) o1 - (int) o2;
                                              if(result == 0) {
                                                otherRegKeyProductDescriptions = other.regKeyProductDescriptions;
                                                result = string.Compare(regKeyProductDescriptions, otherRegKeyProductDescriptions, StringComparison.Ordinal);
                                                if(result == 0) {
                                                  {
                                                    ConfHeartbeat otherHeartbeat;
                                                    otherHeartbeat = other.heartbeatVerifyActivations;
                                                    result = ConfHeartbeat.Compare(heartbeatVerifyActivations, otherHeartbeat);
                                                  }
                                                  if(result == 0) {
                                                    {
                                                      ConfHeartbeat otherHeartbeat;
                                                      otherHeartbeat = other.heartbeatVerifyPendingFeatures;
                                                      result = ConfHeartbeat.Compare(heartbeatVerifyPendingFeatures, otherHeartbeat);
                                                    }
                                                    if(result == 0) {
                                                      {
                                                        ConfSystemTimeSynchronization otherSystemTimeSynchronization;
                                                        otherSystemTimeSynchronization = other.systemTimeSynchronization;
                                                        result = ConfSystemTimeSynchronization.Compare(systemTimeSynchronization, otherSystemTimeSynchronization);
                                                      }
                                                      if(result == 0) {
                                                        {
                                                          ConfHeartbeat otherHeartbeat;
                                                          otherHeartbeat = other.heartbeatVerifyGracePeriod;
                                                          result = ConfHeartbeat.Compare(heartbeatVerifyGracePeriod, otherHeartbeat);
                                                        }
                                                        if(result == 0) {
                                                          string s;
                                                          s = other.loggingPath;
                                                          // Logging path is the last tie-breaker. Reaching
                                                          // this point with 0 means every compared field
                                                          // matched.
                                                          result = string.Compare(loggingPath, s, StringComparison.Ordinal);
                                                        }
                                                      }
                                                    }
                                                  }
                                                }
                                              }
                                            }
                                          }
                                        }
                                      }
                                    }
                                  }
                                }
                              }
                            }
                          }
                        }
                      }
                    }
                  }
                }
              }
            }
          }
        }
      }
      return result;
    }

    /// <summary>
    /// Equal only for another object of exactly type Conf that CompareTo rates 0. The type check
    /// comes before the cast, so the argument passed to CompareTo is never null.
    /// </summary>
    public sealed override bool Equals(object obj) {
      return obj != null && obj.GetType() == typeof(Conf) && CompareTo(obj as Conf) == 0;
    }
  
    /// <summary>
    /// XORs the hash codes of the non-null members, and null members add nothing. XOR ignores order
    /// and cancels pairs: two fields holding the same value contribute zero together, and swapping
    /// values between two string fields leaves the hash unchanged.
    /// </summary>
    public sealed override int GetHashCode() {
      int hash = 0;
      if(appProduct != null) {
        hash ^= appProduct.GetHashCode();
      }
      if(appVersion != null) {
        hash ^= appVersion.GetHashCode();
      }
      if(appBuildDate != null) {
        hash ^= appBuildDate.Value.GetHashCode();
      }
      if(appLanguage != null) {
        hash ^= appLanguage.GetHashCode();
      }
      if(appSupportFeature != null) {
        hash ^= appSupportFeature.GetHashCode();
      }
      hash ^= this.skipSupportFeatureVerificaton.GetHashCode();
      if(urlFNOServices != null) {
        hash ^= urlFNOServices.GetHashCode();
      }
      if(urlSAPServices != null) {
        hash ^= urlSAPServices.GetHashCode();
      }
      if(urlSpecDongleMigration != null) {
        hash ^= urlSpecDongleMigration.GetHashCode();
      }
      if(serviceCredential != null) {
        hash ^= serviceCredential.GetHashCode();
      }
      if(serviceCredentialEncrypted != null) {
        hash ^= serviceCredentialEncrypted.GetHashCode();
      }
      hash ^= requestTimeout.GetHashCode();
      if(proxy != null) {
        hash ^= proxy.GetHashCode();
      }
      if(proxyEncrypted != null) {
        hash ^= proxyEncrypted.GetHashCode();
      }
      if(defaultJob != null) {
        hash ^= defaultJob.GetHashCode();
      }
      hash ^= defaultBorrowingNumberOfDays.GetHashCode();
      hash ^= vmPermittedOperations.GetHashCode();
      if(regKeyProductDescriptions != null) {
        hash ^= regKeyProductDescriptions.GetHashCode();
      }
      if(heartbeatVerifyActivations != null) {
        hash ^= heartbeatVerifyActivations.GetHashCode();
      }
      if(heartbeatVerifyPendingFeatures != null) {
        hash ^= heartbeatVerifyPendingFeatures.GetHashCode();
      }
      if(heartbeatVerifyGracePeriod != null) {
        hash ^= heartbeatVerifyGracePeriod.GetHashCode();
      }
      if(loggingPath != null) {
        hash ^= loggingPath.GetHashCode();
      }
      return hash;
    }

    /// <summary>
    /// Identity, including both being null, is checked first. A single null gives false. Otherwise
    /// the result comes from Equals, and so from CompareTo.
    /// </summary>
    public static bool operator ==(Conf o1, Conf o2) {
      bool result;
      if(object.ReferenceEquals(o1, o2)) {
        result = true;
      }
      else {
        if(object.ReferenceEquals(o1, null) || object.ReferenceEquals(o2, null)) {
          result = false;
        }
        else {
          result = o1.Equals(o2);
        }
      }
      return result;
    }

    /// <summary>
    /// The exact negation of operator ==, worked through the same three cases.
    /// </summary>
    public static bool operator !=(Conf o1, Conf o2) {
      bool result;
      if(object.ReferenceEquals(o1, o2)) {
        result = false;
      }
      else {
        if(object.ReferenceEquals(o1, null) || object.ReferenceEquals(o2, null)) {
          result = true;
        }
        else {
          result = !o1.Equals(o2);
        }
      }
      return result;
    }

    /// <summary>
    /// A null left operand gives false. A null right operand with a non-null left one reaches
    /// CompareTo, which throws ArgumentNullException.
    /// </summary>
    public static bool operator <(Conf o1, Conf o2) {
      return o1 != null && o1.CompareTo(o2) < 0;
    }

    /// <summary>
    /// Same null handling as operator &lt;: a null left operand is never greater, and a null right
    /// operand throws inside CompareTo.
    /// </summary>
    public static bool operator >(Conf o1, Conf o2) {
      return o1 != null && o1.CompareTo(o2) > 0;
    }

  }

}
