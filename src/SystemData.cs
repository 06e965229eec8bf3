/*
 * Per-install identity: the constructor generates two random GUID strings and records the creation
 * time, and ToString prints all three as labelled lines.
 */
using System;

public class SystemData
{
    public string SecretKey = string.Empty;

    public string DeviceID = string.Empty;

    public DateTime CreatedDate = DateTime.MinValue;

    public SystemData()
    {
        this.SecretKey = Guid.NewGuid().ToString();
        this.DeviceID = Guid.NewGuid().ToString();
        this.CreatedDate = DateTime.Now;
    }

    public override string ToString()
    {
        string result = string.Empty;
        result += "SecretKey  : " + this.SecretKey + "\n";
        result += "DeviceID   : " + this.DeviceID + "\n";
        result += "CreatedDate: " + this.CreatedDate + "\n";
        return result;
    }
}
