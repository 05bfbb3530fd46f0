    /// <summary>
    /// Keeps a copy of a HID top-level collection's capabilities, read once from a native HidCaps
    /// value in the constructor. That copy includes the usage and usage page, the input, output and
    /// feature report lengths, and the counts of link collection nodes and of button caps, value
    /// caps and data indices for each report type. The setters are private and only the constructor
    /// calls them, so the values cannot change after construction. The lengths and counts arrive as
    /// UInt16 and are widened to int, while usage and usage page stay ushort. The reserved block of
    /// HidCaps is not copied.
    /// </summary>
    internal sealed class HidCapabilities {

        private ushort usage;
        private ushort usagePage;
        private int inputReportByteLength;
        private int outputReportByteLength;
        private int featureReportByteLength;
        private int linkCollectionNodeCount;
        private int inputButtonCapsCount;
        private int inputValueCapsCount;
        private int inputDataIndexCount;
        private int outputButtonCapsCount;
        private int outputValueCapsCount;
        private int outputDataIndexCount;
        private int featureButtonCapsCount;
        private int featureValueCapsCount;
        private int featureDataIndexCount;

        internal HidCapabilities(HidNative.HidCaps caps)
        {
            SetUsage(caps.usage);
            SetUsagePage(caps.usagePage);
            SetInputReportByteLength(caps.inputReportByteLength);
            SetOutputReportByteLength(caps.outputReportByteLength);
            SetFeatureReportByteLength(caps.featureReportByteLength);
            SetLinkCollectionNodeCount(caps.numberLinkCollectionNodes);
            SetInputButtonCapsCount(caps.numberInputButtonCaps);
            SetInputValueCapsCount(caps.numberInputValueCaps);
            SetInputDataIndexCount(caps.numberInputDataIndices);
            SetOutputButtonCapsCount(caps.numberOutputButtonCaps);
            SetOutputValueCapsCount(caps.numberOutputValueCaps);
            SetOutputDataIndexCount(caps.numberOutputDataIndices);
            SetFeatureButtonCapsCount(caps.numberFeatureButtonCaps);
            SetFeatureValueCapsCount(caps.numberFeatureValueCaps);
            SetFeatureDataIndexCount(caps.numberFeatureDataIndices);
        }

        public ushort GetUsage()
        {
            return usage;
        }

        private void SetUsage(ushort value)
        {
            usage = value;
        }

        public ushort GetUsagePage()
        {
            return usagePage;
        }

        private void SetUsagePage(ushort value)
        {
            usagePage = value;
        }

        public int GetInputReportByteLength()
        {
            return inputReportByteLength;
        }

        private void SetInputReportByteLength(int value)
        {
            inputReportByteLength = value;
        }

        public int GetOutputReportByteLength()
        {
            return outputReportByteLength;
        }

        private void SetOutputReportByteLength(int value)
        {
            outputReportByteLength = value;
        }

        public int GetFeatureReportByteLength()
        {
            return featureReportByteLength;
        }

        private void SetFeatureReportByteLength(int value)
        {
            featureReportByteLength = value;
        }

        public int GetLinkCollectionNodeCount()
        {
            return linkCollectionNodeCount;
        }

        private void SetLinkCollectionNodeCount(int value)
        {
            linkCollectionNodeCount = value;
        }

        public int GetInputButtonCapsCount()
        {
            return inputButtonCapsCount;
        }

        private void SetInputButtonCapsCount(int value)
        {
            inputButtonCapsCount = value;
        }

        public int GetInputValueCapsCount()
        {
            return inputValueCapsCount;
        }

        private void SetInputValueCapsCount(int value)
        {
            inputValueCapsCount = value;
        }

        public int GetInputDataIndexCount()
        {
            return inputDataIndexCount;
        }

        private void SetInputDataIndexCount(int value)
        {
            inputDataIndexCount = value;
        }

        public int GetOutputButtonCapsCount()
        {
            return outputButtonCapsCount;
        }

        private void SetOutputButtonCapsCount(int value)
        {
            outputButtonCapsCount = value;
        }

        public int GetOutputValueCapsCount()
        {
            return outputValueCapsCount;
        }

        private void SetOutputValueCapsCount(int value)
        {
            outputValueCapsCount = value;
        }

        public int GetOutputDataIndexCount()
        {
            return outputDataIndexCount;
        }

        private void SetOutputDataIndexCount(int value)
        {
            outputDataIndexCount = value;
        }

        public int GetFeatureButtonCapsCount()
        {
            return featureButtonCapsCount;
        }

        private void SetFeatureButtonCapsCount(int value)
        {
            featureButtonCapsCount = value;
        }

        public int GetFeatureValueCapsCount()
        {
            return featureValueCapsCount;
        }

        private void SetFeatureValueCapsCount(int value)
        {
            featureValueCapsCount = value;
        }

        public int GetFeatureDataIndexCount()
        {
            return featureDataIndexCount;
        }

        private void SetFeatureDataIndexCount(int value)
        {
            featureDataIndexCount = value;
        }
    }
