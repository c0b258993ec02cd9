/*
 * Builds XML entities of hardware and network data from the native MOTIVEDE library. Each getter
 * calls one parameterless export and hands the int it returns to MotEntity.Create, with an entity
 * name and a bound audit message. Some getters then add a Description attribute. GetNetConfig
 * nests the TCP/IP entity inside a WindowsNetwork entity.
 */
using System;
using System.Runtime.InteropServices;
namespace com.peltevik.api
{
	// The Windows 95/98/ME flavour of the systemapi; the device data comes from MOTIVEDE as native entities.
	public class Win9xApi:SystemApi
	{
		public Win9xApi(ApiContext ctx):base(ctx)
		{
		}
		/// <summary>
		/// Each export takes no arguments and returns an int that only MotEntity.Create interprets
		/// here. The DLL must be loadable at the first call, or the runtime throws
		/// DllNotFoundException.
		/// </summary>
		[DllImport("MOTIVEDE", EntryPoint = "mdl_GetDeviceInfo", CharSet = CharSet.Ansi)]
		public static extern int mdl_GetDeviceInfo();
		[DllImport("MOTIVEDE", EntryPoint = "mdl_GetResourceInfo", CharSet = CharSet.Ansi)]
		public static extern int mdl_GetResourceInfo();
		[DllImport("MOTIVEDE", EntryPoint = "mdl_GetModemInfo", CharSet = CharSet.Ansi)]
		public static extern int mdl_GetModemInfo();
		[DllImport("MOTIVEDE", EntryPoint = "mdl_GetKeyboardInfo", CharSet = CharSet.Ansi)]
		public static extern int mdl_GetKeyboardInfo();
		[DllImport("MOTIVEDE", EntryPoint = "mdl_GetMouseInfo", CharSet = CharSet.Ansi)]
		public static extern int mdl_GetMouseInfo();
		[DllImport("MOTIVEDE", EntryPoint = "mdl_GetNetworkCardInfo", CharSet = CharSet.Ansi)]
		public static extern int mdl_GetNetworkCardInfo();

		/// <summary>
		/// Unlike the modem, keyboard and mouse getters, the device and resource entities get no
		/// Description attribute.
		/// </summary>
		public virtual XMLEntity GetDeviceInfo()
		{
			return MotEntity.Create(mdl_GetDeviceInfo(), "DeviceInfo", MapError.mc.bind("getDeviceInfo", "Retrieved hardware device data"));
		}
		public virtual XMLEntity GetResourceInfo()
		{
			return MotEntity.Create(mdl_GetResourceInfo(), "ResourceInfo", MapError.mc.bind("getResourceInfo", "Retrieved resource usage data"));
		}
		public virtual XMLEntity GetModemInfo()
		{
			XMLEntity xmlret = MotEntity.Create(mdl_GetModemInfo(), "ModemInfo", MapError.mc.bind("getModemInfo", "Retrieved modem data"));
			xmlret.AddAttribute("Description", "Modem Information");
			return xmlret;
		}
		public override XMLEntity GetKeyboardInfo()
		{
			XMLEntity xmlret = MotEntity.Create(mdl_GetKeyboardInfo(), "KeyboardInfo", MapError.mc.bind("getKeyboardInfo", "Retrieved keyboard data"));
			xmlret.AddAttribute("Description", "Keyboard Information");
			return xmlret;
		}
		// The IP configuration of each network card, as MOTIVEDE reads it from the system.
		public override XMLEntity GetTCPIPSettings()
		{
			XMLEntity xmlret = MotEntity.Create(mdl_GetNetworkCardInfo(), "IPConfiguration", MapError.mc.bind("getTCPIPSettings", "Retrieved TCP/IP settings"));
			// The attribute name here is lowercase "description", unlike the capitalised
			// Description of the other getters, so code reading it must match that spelling.
			xmlret.AddAttribute("description", "Windows IP Configuration");
			return xmlret;
		}
		public override XMLEntity GetNetConfig()
		{
			XMLEntity xmlret = new XMLEntity("WindowsNetwork");
			// Calls GetTCPIPSettings virtually, so an override in a subclass shapes the nested
			// entity.
			xmlret.AddEntity(GetTCPIPSettings());
			return xmlret;
		}
		public override XMLEntity GetMouseInfo()
		{
			XMLEntity xmlret = MotEntity.Create(mdl_GetMouseInfo(), "MouseInfo", MapError.mc.bind("getMouseInfo", "Retrieved mouse data"));
			xmlret.AddAttribute("Description", "Mouse Information");
			return xmlret;
		}
	}
}
