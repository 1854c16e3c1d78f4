/*
 * Records one detected file: the constructor stores the scanned file and stamps a new identifier
 * and the local detection time, leaving the quarantine identifier empty and both process ID lists
 * empty.
 */
#region

using System;
using System.Collections.Generic;
using Reason.mpEngine;

#endregion

namespace ixraRa
{
    [Serializable]
    internal sealed class FileScanDetection
    {
        internal string GUID;
        internal FileObject oFileObject;
        internal FileScanDetection(FileObject oFileObject)
        {
            this.oFileObject = oFileObject;
            // A fresh GUID per instance, so repeated detections of the same file get distinct
            // identifiers.
            GUID = Guid.NewGuid().ToString();
            dateDetected = DateTime.Now;
            PIDs = new List<int>();
            // Empty string, not null, before any quarantine identifier is assigned.
            QuarantineGUID = "";
            suspendedPIDs = new List<int>();
        }
        internal DateTime dateDetected;
        internal bool IsDisplayed=false;
        internal string QuarantineGUID;
        internal List<int> PIDs;
        internal List<int> suspendedPIDs;
    }
}
