/*
 * Holds the state of a view-style settings page, namely the chosen compact view and a set of
 * allowed styles. Each option's checked markup comes from passing Markup.checkedStr whether
 * viewStyle matches that option.
 */
using System;
using com.ms.vjsharp;
namespace com.obrotro.wi.controls
{
using com.obrotro.wi.types;
using java.util;
public class ViewStyleSettingsPageControl:PageControl {
     public CompactApplicationView viewStyle;
     public Set allowedViewStyles;
     public virtual System.String getListViewCheckedStr() {
         return com.obrotro.wi.pageutils.Markup.checkedStr(viewStyle == CompactApplicationView.LIST);
     }
     public virtual System.String getIconsViewCheckedStr() {
         return com.obrotro.wi.pageutils.Markup.checkedStr(viewStyle == CompactApplicationView.ICONS);
     }
 /// <summary>
 /// The view starts as the list style, so the list option reads as checked until viewStyle changes.
 /// The allowed set starts empty.
 /// </summary>
 public ViewStyleSettingsPageControl() {
 viewStyle = CompactApplicationView.LIST;
 allowedViewStyles = new HashSet();
 }
}
}
