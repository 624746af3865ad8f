using System;

namespace BRAVIREN.SystemCore
{
    public static class SystemManager
    {
        /// <summary>
        /// The folder the program runs from.
        /// </summary>
        public static string StartUpPath
        {
            get { return AppDomain.CurrentDomain.BaseDirectory; }
        }
    }
}
