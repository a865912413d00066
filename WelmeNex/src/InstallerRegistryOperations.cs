/*
 * Declares InstallerRegistryOperations, a class with no fields or methods; nothing here reads or
 * writes the registry.
 */
using Microsoft.Win32;
using Microsoft.Win32.SafeHandles;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using System.Runtime.ConstrainedExecution;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Principal;

class InstallerRegistryOperations
{
}
