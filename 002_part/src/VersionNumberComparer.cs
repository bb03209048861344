using System;

public class VersionNumberComparer
{
    //***********************************************************
    // This method compares two version numbers and returns true
    // if the clientVersion is greater or equal than the remote version.
    //***********************************************************

    public bool AreEqualOrGreater(string clientVersion, string remoteVersion)
    {
        // Throws for an empty version.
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
        // segments are ignored, so "1.1.1" against "1.1" is true; a segment the client lacks
        // counts as 0, so "1.0" against "1.0.1" is false.
        for (int i = 0; i < remoteSegments.Length; i++)
        {
            // Segments compare as numbers, so "1.10" beats "1.9". A non-numeric segment makes
            // int.Parse throw FormatException.
            int clientSegment = i < clientSegments.Length ? int.Parse(clientSegments[i]) : 0;
            if (clientSegment < int.Parse(remoteSegments[i]))
            {
                return false;
            }
            if (clientSegment > int.Parse(remoteSegments[i]))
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
    }
}
