namespace TOSProfiler
{
    /**
     * Performance data
     * 
     * Purpose
     * : Represent performance data
     * : Abstraction about data format(platform or dimension)
     * : Packing data information as receipt
     * 
     * Usage
     * : As data in IOSProfiler
     * 
    */
    public class Data
    {
        // SceneName like ScreenName_Modifier
        public string ScenarioName;
        // Record supplementary information
        public string Supplementary;

        // Critical resource(CPU,RAM,BATTERY)
        public string CPU;
        public string RSS;
        public string PSS;
        public string PrivateTotal;

        public string VirtualMemory;
        public string ResidentMemory;


        public string BatteryLevel;
        public string BatteryTemperature;


        public Data()
        {
            ResetToDefault();
        }
        /** Android - Need to measured data cause of data format is a bit different **/
        public Data(string _scenarioName, string _cpu, string _rss, string _pss, string _privateTotal,
            string _batteryLevel, string _batteryTemp)
        {
            ResetToDefault();

            ScenarioName = _scenarioName;

            if (_cpu != null)
            {
                CPU = _cpu;
            }

            if (_rss != null)
            {
                RSS = _rss;
            }

            if (_pss != null)
            {
                PSS = _pss;
            }

            if (_privateTotal != null)
            {
                PrivateTotal = _privateTotal;
            }

            if (_batteryLevel != null)
            {
                BatteryLevel = _batteryLevel;
            }

            if (_batteryTemp != null)
            {
                BatteryTemperature = _batteryTemp;
            }
        }
        /** iOS - Need to measured data cause of data format is a bit different **/
        public Data(string _scenarioName, string _cpu, string _virtualMem, string _residentMem)
        {
            ResetToDefault();

            ScenarioName = _scenarioName;

            if (_cpu != null)
            {
                CPU = _cpu;
            }

            if (_virtualMem != null)
            {
                VirtualMemory = _virtualMem;
            }

            if (_residentMem != null)
            {
                ResidentMemory = _residentMem;
            }
        }

     

        private void ResetToDefault()
        {
            this.ScenarioName = string.Empty;
            this.Supplementary = string.Empty;


            this.CPU = "-1";
            this.PSS = "-1";
            this.RSS = "-1";
            this.PrivateTotal = "-1";
            this.VirtualMemory = "-1";
            this.ResidentMemory = "-1";

            this.BatteryLevel = "-1";
            this.BatteryTemperature = "-1";

   
        }
    }
}
