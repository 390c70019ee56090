/*
 * Declares an empty class with only a parameterless constructor.
 */
namespace Landavik.SFTP
{
    public class SftpPlaceholder
    {
        public SftpPlaceholder()
        {
        }
    }
}
