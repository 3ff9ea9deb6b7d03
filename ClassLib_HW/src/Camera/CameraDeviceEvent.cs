/*
 * Handler type of the CameraDevice events DataReceivedFromCamera and CameraWindowChanged.
 */
using System;

namespace ClassLib_HW.Camera
{
    /// <summary>
    /// Camera device event handler
    /// </summary>
    public delegate void CameraDeviceEvent(object sender, EventArgs e);
}
