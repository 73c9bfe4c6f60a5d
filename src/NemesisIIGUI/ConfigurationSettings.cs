/*
 * Holds the GUI's configuration as public fields that XmlSerializer writes and reads under a
 * ConfigurationSettings root element, grouped into universal and factory settings. Each class has
 * a public parameterless constructor, which XmlSerializer needs to create instances. The field
 * initializers supply the values for a new object and for any element missing from a loaded
 * document.
 */
using System.Xml.Serialization;

namespace NemesisIIGUI
{
	[XmlRoot("ConfigurationSettings")]
	public class ConfigurationSettings
	{
		public string Version = "0";
		public UniversalSettings universalSettings = new UniversalSettings();
		public FactorySettings factorySettings = new FactorySettings();
		public double Setpoint = 0d;

		public ConfigurationSettings()
		{
		}

		/// <summary>
		/// XmlSerializer names each nested group's element after the field that holds it
		/// (universalSettings, factorySettings), not after the class.
		/// </summary>
		public class FactorySettings
		{
			public ushort AllowChangeOfParameters = 0;
			public ushort SpecifyingConrolAction = 0;
			public ushort PressureSensorEnable = 0;
			public ushort PIDDebugEnable = 0;
			public ushort SVDecimal = 0;
			public ushort PVDecimal = 0;
			public ushort RunTime1_L = 0;
			public ushort RunTime1_H = 0;
			public ushort RunTime2_L = 0;
			public ushort RunTime2_H = 0;
			public ushort HeaterEnable = 0;
			public ushort HeaterTempHigh = 94;
			public ushort HeaterTempLow = 16;
			public ushort HeaterResetTemp = 10;
			public ushort HeaterDelta = 10;
			public ushort AlarmConfig = 7;
			public double CycleTimeForOutput = 0d;
			public double InputRangeUpperLimit = 0d;
			public double InputRangeLowerLimit = 0d;
			public double HeaterDuty = 50d;

			public FactorySettings()
			{
			}
		}

		public class UniversalSettings
		{
			public ushort StartStopMode = 0;
			public ushort SetpointMode = 0;
			public ushort FahrenheitOrCelcius = 0;
			public ushort PressureUnits = 0;
			public ushort AutoRestartEnable = 0;
			public double AlarmTempHigh = 0d;
			public double AlarmTempLow = 0d;
			public double ProportionalBand = 0d;
			public double IntegralTime = 0d;
			public double DerivativeTimeInSeconds = 0d;
			public double AntiresetWindup = 0d;
			public double DILower = 0d;
			public double DIUpper = 0d;
			public double AutoRestartDelay = 0d;

			public UniversalSettings()
			{
			}
		}
	}
}
