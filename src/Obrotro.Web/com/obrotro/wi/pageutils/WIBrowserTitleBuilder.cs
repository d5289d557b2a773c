namespace com.obrotro.wi.pageutils {
  using UserInterfaceBranding = com.obrotro.wi.types.UserInterfaceBranding;
  public class WIBrowserTitleBuilder {
    private static readonly System.String DEFAULT_PRODUCT_NAME_KEY = "DefaultProductName";
    private static readonly System.String DESKTOP_PRODUCT_NAME_KEY = "DesktopProductName";

    /// <summary>
    /// Desktop branding selects a different product-name resource. Every other branding uses the
    /// default.
    /// </summary>
    public static System.String getProductNameKey(com.obrotro.wi.mvc.WIContext wiContext) {
      System.String productNameKey = DEFAULT_PRODUCT_NAME_KEY;
      if (Include.getSiteBranding(wiContext) == UserInterfaceBranding.DESKTOPS) {
        productNameKey = DESKTOP_PRODUCT_NAME_KEY;
      }
      return productNameKey;
    }

    public static System.String getProductName(com.obrotro.wi.mvc.WIContext wiContext) {
      return wiContext.getString(getProductNameKey(wiContext));
    }

    /// <summary>
    /// Builds a title of format [Product Name] - [Browser Page Title Key (from config file)].
    /// The product name used depends on the active site branding.  Used when the term Extended Desktops has 
    /// not been configured.
    /// @param wiContext		the wi context.
    /// @param browserPageTitleKey	the key to the title (e.g. String found in the appropriate WI config file),
    ///   may be null or an invalid key in which case just the product name is used.
    /// @return A string with the resulting page title.
    /// </summary>
    public static System.String createTitle(com.obrotro.wi.mvc.WIContext wiContext, System.String browserPageTitleKey) {

      System.String productNameKey = getProductNameKey(wiContext);

      return createTitle(wiContext, productNameKey, browserPageTitleKey);
    }

    /// <summary>
    /// Builds a title of format [Product Name] - [Browser Page Title Key (from config file)].
    /// @param wiContext		the wi context.
    /// @param productNameKey		the product name key (e.g. String found in ProductNames.xml).  Should be supplied
    ///    in all cases except internal use in this class.
    /// @param browserPageTitleKey	the key to the title (e.g. String found in the appropriate WI config file)
    ///    may be null or an invalid key in which ase just the product name is used.
    /// @return A string with the resulting page title.  </summary>
    private static System.String createTitle(com.obrotro.wi.mvc.WIContext wiContext, System.String productNameKey, System.String browserPageTitleKey) {

      System.String productName = wiContext.getString(productNameKey);
      if (browserPageTitleKey != null) {
        // A null page-title key yields the bare product name.
        productName = com.obrotro.wi.util.BrowserTitleBuilder.buildBrowserTitle(productName, wiContext.getString(browserPageTitleKey));
      }
      return productName;
    }

    public static System.String createCustomTitle(com.obrotro.wi.mvc.WIContext wiContext, System.String browserPageTitle) {
      // Custom titles always use the default product name, whatever the site branding.
      return createCustomTitle(wiContext, DEFAULT_PRODUCT_NAME_KEY, browserPageTitle);
    }

    private static System.String createCustomTitle(com.obrotro.wi.mvc.WIContext wiContext, System.String productNameKey, System.String browserPageTitle) {
      System.String productName = wiContext.getString(productNameKey);
      productName = com.obrotro.wi.util.BrowserTitleBuilder.buildBrowserTitle(productName, browserPageTitle);
      return productName;
    }
  }
}
