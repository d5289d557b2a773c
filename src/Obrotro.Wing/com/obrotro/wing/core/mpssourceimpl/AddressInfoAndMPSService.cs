/*
 * Pairs an AddressInfo with an MPSService so both can be passed or returned as one value. The
 * constructor stores them as given, with no null checks, and neither field is reassigned later.
 */
using System;

namespace com.obrotro.wing.core.mpssourceimpl {
  
  public sealed class AddressInfoAndMPSService {
      private AddressInfo addressInfo;
      private com.obrotro.wing.core.mpssource.MPSService mpsService;
      public AddressInfoAndMPSService(AddressInfo addressInfo, com.obrotro.wing.core.mpssource.MPSService mpsService) {	
          this.addressInfo = addressInfo;	
          this.mpsService = mpsService;
      }
      
      public AddressInfo getAddressInfo() {	
          return addressInfo;
      }
      
      public com.obrotro.wing.core.mpssource.MPSService getMPSService() {	
          return mpsService;
      }
      
      /// <summary>
      /// The copy is shallow, so it refers to the same AddressInfo and MPSService instances.
      /// </summary>
      public new System.Object MemberwiseClone() {
          com.ms.vjsharp.lang.ObjectImpl.clone(this);
          return base.MemberwiseClone();
      }
  
      public override System.String ToString() {
          return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
      }
  }

}
