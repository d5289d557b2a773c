/*
 * Carries the title, second title and body text of a welcome area. Each text has a show flag that
 * is true only when that text is non-empty.
 */
using System;
using com.ms.vjsharp;
namespace com.obrotro.wi.controls
{
public class WelcomeControl:System.Object {
    private System.String title;
    private System.String secondTitle;
    private System.String body;
    public virtual System.String getTitle() {
        return title;
    }
    public virtual void setTitle(System.String value) {
        title = value;
    }
    public virtual System.String getSecondTitle() {
        return secondTitle;
    }
    public virtual void setSecondTitle(System.String value) {
        secondTitle = value;
    }
    public virtual System.String getBody() {
        return body;
    }
    public virtual void setBody(System.String value) {
        body = value;
    }
    /// <summary>
    /// The show getters read Length directly, so each field must hold a string, not null, when they
    /// are called.
    /// </summary>
    public virtual bool getShowBody() {
        return body.Length > 0;
    }
    public virtual bool getShowTitle() {
        return title.Length > 0;
    }
    public virtual bool getShowSecondTitle() {
        return secondTitle.Length > 0;
    }
    /// <summary>
    /// All three texts start empty, so every show flag reads false until a setter supplies text.
    /// </summary>
    public WelcomeControl() {
        this.title = "";
        this.secondTitle = "";
        this.body = "";
    }
    new public virtual System.Object MemberwiseClone() {
        return base.MemberwiseClone();
    }
    override public System.String ToString() {
        return base.ToString();
    }
}
}
