/*
 * Holds the one logger that the upload code writes through.
 */
using log4net;
using log4net.Appender;

namespace LANDAVIK.LandavikUtils
{
    class Utils
    {
        public static readonly ILog m_appLogger = Logger.Create();

        public Utils() { }
    }//class utils
}
