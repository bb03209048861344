using System;

public class VersionNumberComparer
{
    //***********************************************************
    // This method compares two version numbers and returns true
    // if the clientVersion is greater or equal than the remote version.
    //***********************************************************

    public bool AreEqualOrGreater(string clientVersion, string remoteVersion)
    {
        // Rejects a client string shorter than the remote one. For example, "1.2" against "1.2.3"
        // throws rather than returning false.
        ValidateNumberVersions(clientVersion, remoteVersion);
        string[] clientSegments = SplitVersion(clientVersion);
        string[] remoteSegments = SplitVersion(remoteVersion);

        return CompareSegments(clientSegments, remoteSegments);
    }


    //    LOGICA 
    //        CLIENT     REMOTE       
    // -   -   1     <   2        FALSE  
    // -   =   1     =   1        TRUE
    // -   -   1     >   0        TRUE 
    // =   -   1.1   >   1        TRUE  
    // =   =   1.1   =   1.1      TRUE
    // =   -   1.1   <   1.2      FALSE  
    // +   -   1.1.1 >   1.1      TRUE  
    // +   =   1.1.1 =   1.1.1    TRUE
    // +   -   1.1.1 <   1.1.2    FALSE    
    // ============================================================
    // Cuando el formato no es semantico (X o X.Y) y el cliente
    // es igual o mayor que el remote version debe pasar.
    //
    // Cuando el formato no es semantico (X o X.Y) y el cliente
    // es menos q el remote version debe bloquear.

    private bool CompareSegments(string[] clientSegments, string[] remoteSegments)
    {
        // Walks the remote segments only, and the first differing segment decides. Extra client
        // segments are ignored, so "1.1.1" against "1.1" is true. It relies on the client having
        // at least as many segments.
        for (int i = 0; i < remoteSegments.Length; i++)
        {
            // Segments compare as numbers, so "1.10" beats "1.9". A non-numeric segment makes
            // int.Parse throw FormatException.
            if (int.Parse(clientSegments[i]) < int.Parse(remoteSegments[i]))
            {
                return false;
            }
            if (int.Parse(clientSegments[i]) > int.Parse(remoteSegments[i]))
            {
                return true;
            }
        }

        // All remote segments matched, so the client counts as equal.
        return true;
    }

    private string[] SplitVersion(string version)
    {
        return version.Split('.');
    }

    private void ValidateNumberVersions(string clientVersion, string remoteVersion)
    {
        if (string.IsNullOrEmpty(clientVersion) || string.IsNullOrEmpty(remoteVersion))
        {
            string exceptionText = string.Format("Version numbers cannot be null or empty");
            throw new ArgumentException(exceptionText);
        }
        else if (clientVersion.Length < remoteVersion.Length)
        {
            string exceptionText = string.Format("Client version number [{0}] must be greater or equal than remote version [{1}]", clientVersion, remoteVersion);
            throw new ArgumentException(exceptionText);
        }
    }
}
