namespace ThermoFisher.Foundation.IO
{
    using System;

    /// <summary>
    /// A program or macro that a processing method runs.
    /// </summary>
    public class XcaliburProgram : ICloneable
    {
        internal XcaliburActionType m_ActionType;
        internal bool m_Enabled;
        internal string m_Name;
        internal string m_Parameters;

        /// <summary>
        /// Reads program nIndex (0-based) of the processing method.
        /// </summary>
        private unsafe XcaliburProgram(CProcMethod* pProcMethod, int nIndex)
        {
            this.m_ActionType = (XcaliburActionType) Module1.CProcMethod_GetProgramActionType(pProcMethod, nIndex);
            this.m_Enabled = Module1.CProcMethod_GetProgramEnabled(pProcMethod, nIndex) != 0;
            this.m_Name = new string(Module1.CProcMethod_GetProgramName(pProcMethod, nIndex));
            this.m_Parameters = new string(Module1.CProcMethod_GetProgramParameters(pProcMethod, nIndex));
        }

        /// <summary>
        /// Every field is a value type or an immutable string, so a shallow copy is a full copy.
        /// </summary>
        public virtual object Clone()
        {
            return (XcaliburProgram) base.MemberwiseClone();
        }

        internal static unsafe XcaliburProgram FromXcaliburProgram(CProcMethod* pProcMethod, int nIndex)
        {
            return new XcaliburProgram(pProcMethod, nIndex);
        }

        /// <summary>
        /// Whether the program is run as a program or as a spreadsheet macro.
        /// </summary>
        public XcaliburActionType ActionType
        {
            get
            {
                return this.m_ActionType;
            }
        }

        public bool Enabled
        {
            get
            {
                return this.m_Enabled;
            }
        }

        /// <summary>
        /// Path of the program or name of the macro.
        /// </summary>
        public string Name
        {
            get
            {
                return this.m_Name;
            }
        }

        /// <summary>
        /// Command line parameters passed to the program.
        /// </summary>
        public string Parameters
        {
            get
            {
                return this.m_Parameters;
            }
        }
    }
}
