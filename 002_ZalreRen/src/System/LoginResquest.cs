/*
 * Plain data holder with a single public Text string field.
 */
namespace ZalreRen.System
{
    public class LoginResquest
    {
        public string Text;
    }


}
