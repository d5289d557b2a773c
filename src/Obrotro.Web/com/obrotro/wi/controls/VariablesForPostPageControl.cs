/*
 * Keeps page-to-page values in private fields behind paired get and set methods that only copy
 * values in and out, with no checks or conversion. Each getter called before its setter returns
 * null for a string field or false for a boolean. The only derived result is hasMessage, which
 * reads the message key and type together, so both setters must be called for a message to count.
 */
using System;
using com.ms.vjsharp;
namespace com.obrotro.wi.controls
{
using java.util;
using com.obrotro.wi.types;
/// <summary>
/// Holds the values a page posts on to the next page, such as client choices, redirect and logout
/// targets, and a pending message key and type.
/// </summary>
public class VariablesForPostPageControl:PageControl {
  private System.String remoteClients;
     private System.String streamingClient;
     /// <summary>
     /// Unlike the other fields, this name starts with a capital letter, so setWizardMode assigns
     /// it without this because the parameter name differs.
     /// </summary>
     private System.String WizardMode;
     /// <summary>
     /// Both flags are stored as strings, unlike showWelcomeScreen; no parsing to a boolean happens
     /// here.
     /// </summary>
     private System.String showZonePage;
     private System.String showUpgradePage;
     private System.String preferredClient;
private System.String redirectURL;
private System.String logout;
private bool showWelcomeScreen;
private System.String productName;
private System.String msgKey;
private System.String msgType;
private System.String productType;
private bool javaFallback;
private bool usingAccessGateway;
     public virtual System.String getRemoteClients() {
         return remoteClients;
     }
     public virtual void  setRemoteClients(System.String remoteClients) {
         this.remoteClients = remoteClients;
     }
     public virtual System.String getStreamingClient() {
         return streamingClient;
     }
     public virtual void  setStreamingClient(System.String streamingClient) {
         this.streamingClient = streamingClient;
     }
     public virtual System.String getWizardMode() {
         return WizardMode;
     }
     public virtual void  setWizardMode(System.String wizardMode) {
         // Assigns the capitalised field, so renaming the parameter to match it would need this.
         // to keep the assignment working.
         WizardMode = wizardMode;
     }
     public virtual System.String getShowZonePage() {
         return showZonePage;
     }
     public virtual void  setShowZonePage(System.String showZonePage) {
         this.showZonePage = showZonePage;
     }
     public virtual System.String getShowUpgradePage() {
         return showUpgradePage;
     }
     public virtual void  setShowUpgradePage(System.String showUpgradePage) {
         this.showUpgradePage = showUpgradePage;
     }
     public virtual System.String getPreferredClient() {
         return preferredClient;
     }
     public virtual void  setPreferredClient(System.String preferredClient) {
         this.preferredClient = preferredClient;
     }
     public virtual System.String getRedirectURL() {
         return redirectURL;
     }
     /// <summary>
     /// The URL is kept exactly as given, with no validation or encoding here.
     /// </summary>
     public virtual void  setRedirectURL(System.String redirectURL) {
         this.redirectURL = redirectURL;
     }
     public virtual System.String getLogout() {
         return logout;
     }
     public virtual void  setLogout(System.String logout) {
         this.logout = logout;
     }
     public virtual bool isShowWelcomeScreen() {
         return showWelcomeScreen;
     }
     public virtual void  setShowWelcomeScreen(bool showWelcomeScreen) {
         this.showWelcomeScreen = showWelcomeScreen;
     }
     /// <summary>
     /// Setting the key alone leaves hasMessage false; for example, key "X" with a null type still
     /// gives false.
     /// </summary>
     public virtual void  setMessageKey(System.String key) {
         msgKey = key;
     }
     public virtual System.String getMessageKey() {
         return msgKey;
     }
     public virtual void  setMessageType(System.String type) {
         msgType = type;
     }
     public virtual System.String getMessageType() {
         return msgType;
     }
     /// <summary>
     /// A message counts as present only when both type and key are non-null and non-empty; either
     /// one alone is ignored.
     /// </summary>
     public virtual bool hasMessage() {
         // Null is checked before Length on each field, so a missing value gives false instead of
         // an exception; type "error" with key "" also fails.
         return msgType != null && msgType.Length > 0 && msgKey != null && msgKey.Length > 0;
     }
    /// <summary>
    /// Writes usingAccessGateway, the field returned by getAccessGatewayCompatibility, even though
    /// the method names do not match the field name.
    /// </summary>
    public virtual void setAccessGatewayCompatibility(bool tf) {
        usingAccessGateway = tf;
    }
    public virtual bool getAccessGatewayCompatibility() {
        return usingAccessGateway;
    }
     public virtual System.String getProductType() {
         return productType;
     }
     public virtual void  setProductType(System.String productType) {
         this.productType = productType;
     }
     public virtual bool isJavaFallback() {
         return javaFallback;
     }
     public virtual void  setJavaFallback(bool javaFallback) {
         this.javaFallback = javaFallback;
     }
     /// <summary>
     /// Java fallback and gateway compatibility both start off; every string field starts null.
     /// </summary>
     public VariablesForPostPageControl() {
         // C# already gives bool fields the value false, so these assignments match the default
         // the fields would have anyway.
         javaFallback = false;
                 usingAccessGateway = false;
     }
}
}
