/*
 * Holds one public static, writable integer shared by all code.
 */
namespace ZalreRen.Helpers
{
    public  class GlobalDataDefine
    {
        public static int BUFF_TRAFFICS = 1000;
    }
}
