using System;

namespace com.obrotro.wi.install.registry
{

///<summary>
/// The RegistryAccessException class is the exception thrown if an error occurs while accessing
/// the registry.This could either be because access was not allowed, or because some other
/// error occurred.
///</summary>

public class RegistryAccessException : java.lang.Exception
{
    /// <summary>
    /// Stores System.Exception rather than the java.lang cause, so the original .NET exception
    /// stays available through getRootCause.
    /// </summary>
    private Exception rootCause;
    private String keyPath;

    public RegistryAccessException()
    : base("Error accessing the registry")
    {
        rootCause = null;
        keyPath = null;
    }

    /// <summary>
    /// Chains to the default constructor so that the message is always "Error accessing the
    /// registry". The details live only in the two fields.
    /// </summary>
    public RegistryAccessException(Exception rootCause, String keyPath)
    : this()
    {
        this.rootCause = rootCause;
        this.keyPath = keyPath;
    }

    public virtual System.Exception getRootCause()
    {
        return rootCause;
    }

    public virtual System.String getKeyPath()
    {
        return keyPath;
    }
}
} // end namespace
