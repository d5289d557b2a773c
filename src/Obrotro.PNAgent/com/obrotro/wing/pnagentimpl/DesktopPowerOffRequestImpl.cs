/*
 * Handles a request to power off one desktop. The constructor resolves the caller's access token,
 * builds a request context and a core context, and splits the request's machine name into a
 * desktop name and a farm name. getResponse looks the desktop up through the provider, finds its
 * desktop-control behavior and powers it off. Only after that succeeds does it return an empty
 * power-off response marshalled as UTF-8 XML. getTarget looks up the same resource to describe it,
 * and source I/O failures on either path are rethrown as ResourceUnavailableException.
 */
using System;
using com.obrotro.authentication.tokens;
using com.obrotro.wing;
using com.obrotro.wing.core;
using com.obrotro.wing.core.mpssource;
using com.obrotro.wing.core.xmlclient.util;
using com.obrotro.wing.facadesupport;
using com.obrotro.wing.pnagent;
using com.obrotro.wing.util;
using com.obrotro.wing.webpn;
using com.obrotro.xml;
using com.obrotro.xml.MachineControlProtocol;
using com.ms.vjsharp.lang;
using java.lang;



namespace com.obrotro.wing.pnagentimpl
{
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/obrotro/wing/pnagent/DesktopControlRequest;")]
	[com.ms.vjsharp.cor.JavaFlags(32)]
	public class DesktopPowerOffRequestImpl : com.obrotro.wing.pnagent.DesktopControlRequest
	{
		private com.obrotro.wing.pnagent.RequestContext requestContext;
		
		private com.obrotro.wing.core.Provider engine;
		
		private System.String desktopName;
		
		private System.String farmName;
		
		private com.obrotro.wing.core.Context coreContext;
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/obrotro/wing/AccessTokenInvalidException;")]
		public DesktopPowerOffRequestImpl(PNAgentServiceImpl service, com.obrotro.authentication.tokens.AccessToken overrideToken, com.obrotro.xml.MachineControlProtocol.RequestPowerOffMachine xmlRequest, com.obrotro.wing.core.Provider engine, com.obrotro.wing.core.Source[] farms)
		{
			// service is the only reference argument allowed to be null; when it is absent the
			// token is used without verification.
			if (xmlRequest == null || engine == null || farms == null)
			{
				throw new java.lang.IllegalArgumentException("DesktopPowerOffRequestImpl cannot take a null param");
			}
			this.engine = engine;
			//  First, extract an AccessToken from request (override if necessary)
			com.obrotro.authentication.tokens.AccessToken token;
			// An override token takes precedence over credentials in the request; a request with
			// neither is rejected.
			if (overrideToken != null)
			{
				token = overrideToken;
			}
			else if (xmlRequest.Credentials != null)
			{
				token = com.obrotro.wing.core.xmlclient.util.AccessTokenConverter.credentialsToAccessToken(xmlRequest.Credentials);
			}
			else
			{
				throw new java.lang.IllegalArgumentException("AccessToken must not be null");
			}
			//  Verify the user, if verification will be performed.
			if (service != null)
			{
				// Runs before any context is built, so a rejection thrown here stops construction
				// early.
				service.verifyAccessToken(token);
			}
			//  Extract the app & farm names
			requestContext = new com.obrotro.wing.pnagentimpl.RequestContextImpl(token, farms);
			// The core context reuses the request context's active farms, client device and access
			// preferences, so both contexts describe the same caller.
			coreContext = new com.obrotro.wing.pnagentimpl.PNACoreContextImpl(requestContext.getActiveFarms(), requestContext.getClientDevice(), requestContext.getAccessPrefs());
			// The two parts are stored once and used for every later resource lookup.
			com.obrotro.wing.facadesupport.Support.AppAndFarm af = com.obrotro.wing.facadesupport.Support.extractAppAndFarm(xmlRequest.MachineName);
			desktopName = af.appName;
			farmName = af.farmName;
		}
		
		
		public virtual com.obrotro.wing.pnagent.RequestContext getContext()
		{
			return requestContext;
		}
		
		
		/// <exception cref="com.obrotro.wing.AccessTokenException"></exception>
		/// <exception cref="com.obrotro.wing.ResourceUnavailableException"></exception>
		/// <exception cref="com.obrotro.wing.NoSuchResourceException"></exception>
		[com.ms.vjsharp.cor.JavaThrownExceptions("3;com/obrotro/wing/AccessTokenException;com/obrotro/wing/ResourceUnavailableException;com/obrotro/wing/NoSuchResourceException;")]
		public virtual com.obrotro.wing.webpn.ResourceInfo getTarget()
		{
			// Each call looks the resource up again; nothing is cached between getTarget and
			// getResponse.
			return com.obrotro.wing.facadesupport.Support.makeInfoObject(getCoreResource());
		}
		
		
		/// <exception cref="com.obrotro.wing.AccessTokenException"></exception>
		/// <exception cref="com.obrotro.wing.ResourceUseException"></exception>
		/// <exception cref="com.obrotro.wing.NoSuchResourceException"></exception>
		[com.ms.vjsharp.cor.JavaThrownExceptions("3;com/obrotro/wing/AccessTokenException;com/obrotro/wing/ResourceUseException;com/obrotro/wing/NoSuchResourceException;")]
		public virtual System.String getResponse()
		{
			// The power-off runs first; if it throws, no response is built and the exception
			// reaches the caller.
			powerOffDesktop();
			// No fields are set on the response message here, so success is signalled by the
			// message itself.
			com.obrotro.xml.MachineControlProtocol.ResponsePowerOffMachine rm = new com.obrotro.xml.MachineControlProtocol.ResponsePowerOffMachine();
			com.obrotro.xml.MachineControlProtocol.MachineControlProtocolMarshaller m = new com.obrotro.xml.MachineControlProtocol.MachineControlProtocolMarshaller(new java.lang.Integer("1"), new java.lang.Integer("0"));
			return ((com.obrotro.xml.rt.XmlMarshall)m).MarshallMessageUTF8((com.obrotro.xml.rt.XmlMessage)rm);
		}
		
		
		/// <exception cref="com.obrotro.wing.AccessTokenException"></exception>
		/// <exception cref="com.obrotro.wing.ResourceUseException"></exception>
		/// <exception cref="com.obrotro.wing.NoSuchResourceException"></exception>
		[com.ms.vjsharp.cor.JavaThrownExceptions("3;com/obrotro/wing/AccessTokenException;com/obrotro/wing/ResourceUseException;com/obrotro/wing/NoSuchResourceException;")]
		private void  powerOffDesktop()
		{
			// Get the PowerOff Behavior
			com.obrotro.wing.core.Resource r = getCoreResource();
			// The behavior is looked up by name and cast to MPSDesktopControl; a resource without
			// it yields null and is rejected below.
			com.obrotro.wing.core.mpssource.MPSDesktopControl control = (com.obrotro.wing.core.mpssource.MPSDesktopControl)r.getBehavior("Obrotro.MPS.DesktopControl");
			// Verify that the PowerOff Behavior was found
			if (control == null)
			{
				// Reported with the desktop name as the affected resource.
				throw new UnsupportedResourceOperationException("Resource does not have power off behavior", desktopName);
			}
			// Perform the PowerOff operation
			try
			{
				control.powerOff(coreContext);
			}
			catch (com.obrotro.wing.SourceIOException e)
			{
				// Source-level I/O failures during the power-off become
				// ResourceUnavailableException, which names the desktop and keeps the original
				// exception as its cause.
				throw new ResourceUnavailableException(desktopName + " is not available", desktopName, e);
			}
		}
		
		
		/// <exception cref="com.obrotro.wing.ResourceUnavailableException"></exception>
		/// <exception cref="com.obrotro.wing.AccessTokenException"></exception>
		/// <exception cref="com.obrotro.wing.NoSuchResourceException"></exception>
		[com.ms.vjsharp.cor.JavaThrownExceptions("3;com/obrotro/wing/ResourceUnavailableException;com/obrotro/wing/AccessTokenException;com/obrotro/wing/NoSuchResourceException;")]
		private com.obrotro.wing.core.Resource getCoreResource()
		{
			try
			{
				return com.obrotro.wing.facadesupport.Support.getCoreResource(desktopName, farmName, engine, coreContext);
			}
			catch (com.obrotro.wing.SourceIOException e)
			{
				// Unlike the power-off path, the resource-name argument is null here; the desktop
				// name appears only in the message.
				throw new ResourceUnavailableException("Failure looking for resource " + desktopName, (System.String)null, e);
			}
		}
		
		
		[com.ms.vjsharp.cor.JavaFlags(4227077)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
