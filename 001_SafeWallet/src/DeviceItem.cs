/*
 * Wraps one device for a combo box: ToString shows the label and extra text joined by decoded
 * strings, and GetDeviceId returns the value stored as ip.
 */
using System;

// Used to save server info
public sealed class DeviceItem
{
	private string vLabel;
	private string vIp;
	private string vExtra;

	public DeviceItem(String name, String ip, String extra)
	{
		this.vIp = ip;
		this.vLabel = name;
		this.vExtra = extra;
	}

	public override String ToString()
	{
		return this.vLabel + StringResources.DecodeString(1878218510) + this.vExtra + StringResources.DecodeString(1878203396);
	}

	public String GetDeviceId()
	{
		return this.vIp;
	}
}
