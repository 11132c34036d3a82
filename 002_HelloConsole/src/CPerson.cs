/*
 * Person with a name and sex, which default to an empty name and ESex.Unknow when omitted.
 */
namespace HelloConsole
{
    /// <summary>
    /// 人员类
    /// </summary>
    public class CPerson
    {
        public CPerson(string sName="",ESex eSex=ESex.Unknow)
        {
            Name = sName;
            Sex = eSex;
        }

        // 姓名
        public string Name
        {
            get;set;
        }

        // 性别
        public ESex Sex
        {
            get; set;
        }
    
    }
}
