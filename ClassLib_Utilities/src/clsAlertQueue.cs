/*
 * Holds one process-wide list of alert message strings, reached only through the static Instance
 * property because the constructor is private.
 */
using System.Collections.Generic;

namespace ClassLib_Utilities
{
    /*
     * This class relates base class or convenience object vs Singleton behavior.  There are benefits to each, more details can be found here:
     * http://www.dofactory.com/Patterns/PatternSingleton.aspx
     * http://stackoverflow.com/questions/12355766/singleton-object-as-base-for-several-inherited-classes
     * http://www.dofactory.com/Patterns/PatternFacade.aspx
     */
    public class clsAlertQueue
    {
        private List<string> alertMessages = new List<string>();
        public List<string> AlertMessages
        {
            get
            {
                return this.alertMessages;
            }
        }

        /// <summary>
        /// Created once when the class is first used, so every caller shares this one instance; the
        /// list itself is handed out directly and callers add and remove messages on it themselves.
        /// </summary>
        private static clsAlertQueue instance = new clsAlertQueue();
        public static clsAlertQueue Instance
        {
            get
            {
                return instance;
            }
        }

        private clsAlertQueue() { }
    }
}
