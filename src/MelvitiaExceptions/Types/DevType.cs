namespace Melvitia.Types
{
    /// <summary>
    /// This enumeration defines device families (device type of a device error response).
    /// </summary>
    public enum DevType
    {
        Multilogger,
        Rslogger,
        Ulogger,
        SGxSensor,
        LoRaSensor
    }

} // namespace Melvitia.Types
