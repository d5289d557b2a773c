/*
 * Describes a status to show and to log. It holds a type, a display text key with at most one
 * argument, a separate log key with its own argument array, and a flag marking the error as
 * recoverable. The shorter constructors fill the missing parts with null and hand over to the full
 * one, which stores every value through the public setters.
 */
using System;
using com.ms.vjsharp;
namespace com.obrotro.wi.mvc
{
using java.util;
using com.obrotro.wing.types;
using com.obrotro.wing;
public class StatusMessage {
    private MessageType type;
    private System.String displayMessageKey;
    private System.String displayMessageArg;
    private System.String logMessageKey;
    private System.Object[] logMessageArgs;
    private bool recoverableError;
    /// <summary>
    /// Values pass through the virtual setters, so a subclass override of a setter also runs during
    /// construction. The recoverable flag always starts false and changes only through
    /// setRecoverableError.
    /// </summary>
    public StatusMessage(MessageType type, System.String displayMessageKey, System.String displayMessageArg, System.String logMessageKey, System.Object[] logMessageArgs) {
        setType(type);
        setDisplayMessageKey(displayMessageKey);
        setDisplayMessageArg(displayMessageArg);
        setLogMessageKey(logMessageKey);
        setLogMessageArgs(logMessageArgs);
        this.recoverableError = false;
    }
    /// <summary>
    /// A key alone makes an ERROR message with no display argument and no log details.
    /// </summary>
    public StatusMessage(System.String displayMessageKey) : this(MessageType.ERROR, displayMessageKey, (System.String) null, (System.String) null, (System.Object[]) null)  {
    }
    public StatusMessage(MessageType type, System.String displayMessageKey) : this(type, displayMessageKey, (System.String) null, (System.String) null, (System.Object[]) null)  {
    }
    public StatusMessage(MessageType type, System.String displayMessageKey, System.String displayMessageArg) : this(type, displayMessageKey, displayMessageArg, (System.String) null, (System.Object[]) null)  {
    }
    public virtual System.String getDisplayMessageArg() {
        return displayMessageArg;
    }
    public virtual void  setDisplayMessageArg(System.String displayMessageArg) {
        this.displayMessageArg = displayMessageArg;
    }
    public virtual System.String getDisplayMessageKey() {
        return displayMessageKey;
    }
    public virtual void  setDisplayMessageKey(System.String displayMessageKey) {
        this.displayMessageKey = displayMessageKey;
    }
    public virtual System.Object[] getLogMessageArgs() {
        return logMessageArgs;
    }
    public virtual void  setLogMessageArgs(System.Object[] logMessageArgs) {
        this.logMessageArgs = logMessageArgs;
    }
    public virtual System.String getLogMessageKey() {
        return logMessageKey;
    }
    public virtual void  setLogMessageKey(System.String logMessageKey) {
        this.logMessageKey = logMessageKey;
    }
    public virtual MessageType getType() {
        return type;
    }
    public virtual void  setType(MessageType type) {
        this.type = type;
    }
    public virtual bool isRecoverableError() {
        return recoverableError;
    }
    public virtual void  setRecoverableError(bool errorIsRecoverable) {
        recoverableError = errorIsRecoverable;
    }
    new public virtual System.Object MemberwiseClone() {
        return base.MemberwiseClone();
    }
    override public System.String ToString() {
        return base.ToString();
    }
}
}
