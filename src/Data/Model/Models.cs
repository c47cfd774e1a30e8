/*
 * Plain entity classes that DbORM maps one-to-one onto tables: the class name is the table name
 * and each public property a column of the same name, so renaming either changes what the SQL
 * looks for. Each class has an int key named ID or id, which DbORM finds regardless of case.
 * Strings start empty and DateTimes at the moment the object is built; those values survive
 * wherever a column is NULL on read and are what Insert writes for fields the caller never set.
 */
using System;

namespace PRIVOVIO.Data.Model
{
    /// <summary>
    /// 机构
    /// </summary>
    public class Organization
    {
        /// <summary>
        /// Key column: Insert leaves it out, and SelectModel orders by it when no other order field
        /// is given, so lists come back in ID order by default.
        /// </summary>
        public int ID { get; set; }
        /// <summary>
        /// An ordinary int column to DbORM; no link to another row is checked, and an unset value
        /// is stored as 0.
        /// </summary>
        public int ParentID { get; set; }
        public string Name { get; set; } = "";
        public string Type { get; set; } = "";
        /// <summary>
        /// Being a column, it can be passed by name as orderField to SelectModel; left unset it
        /// stays 0.
        /// </summary>
        public int Sorting { get; set; }
    }

    /// <summary>
    /// 用户
    /// </summary>
    public class UserInfo
    {
        /// <summary>
        /// On an instance returned by CheckUserInfo, 0 here means no row matched the username and
        /// password.
        /// </summary>
        public int ID { get; set; }
        public int JigouID { get; set; }
        public int UserGroupID { get; set; }
        public int ParentUserID { get; set; }
        public string Name { get; set; } = "";
        public string Username { get; set; } = "";
        /// <summary>
        /// CheckUserInfo compares this column by SQL equality with the string it is given, so
        /// stored and passed text must be in the same form; SiteFun.Encryption produces 32
        /// lowercase hex characters.
        /// </summary>
        public string Password { get; set; } = "";
    }

    /// <summary>
    /// 用户组及权限
    /// </summary>
    public class UserGroup
    {
        /// <summary>
        /// Save writes every property below back to the row, so edit a group by loading it with
        /// GetModel first; saving a newly built instance would set every flag to false and every
        /// number to 0.
        /// </summary>
        public int ID { get; set; }
        public string Name { get; set; } = "";
        /// <summary>
        /// Int columns are read through Convert.ChangeType; a NULL leaves 0.
        /// </summary>
        public int SHR { get; set; }
        public int EHR { get; set; }
        public int PostKCBDay { get; set; }
        public int PostZhiDuiDay { get; set; }
        /// <summary>
        /// Each bool flag is filled by converting the column value, so 1 becomes true and 0 false;
        /// a NULL column leaves false.
        /// </summary>
        public bool AppSetMgr { get; set; }
        public bool BuTian { get; set; }
        public bool BuTianMgr { get; set; }
        public bool ButianList { get; set; }
        public bool DDPostDel { get; set; }
        public bool DelButian { get; set; }
        public bool DelOpLog { get; set; }
        public bool DelZhiDui { get; set; }
        public bool GroupMgr { get; set; }
        public bool IsHR { get; set; }
        public bool JigouMgr { get; set; }
        public bool JiluInfo { get; set; }
        public bool ListDaDui { get; set; }
        public bool ListKCB { get; set; }
        public bool ListZhiDui { get; set; }
        public bool ListZhongDui { get; set; }
        public bool OpLog { get; set; }
        public bool PostDaDui { get; set; }
        public bool PostKCB { get; set; }
        public bool PostZhiDui { get; set; }
        public bool PostZhongDui { get; set; }
        public bool TongJi { get; set; }
        public bool UserMgr { get; set; }
        public bool ZDPostDel { get; set; }
        public bool ZhiDuiButianMgr { get; set; }
    }

    /// <summary>
    /// 全局设置（填写说明）
    /// </summary>
    public class setting
    {
        /// <summary>
        /// Lower-case id is still found as the key because DbORM ignores case.
        /// GetModel&lt;setting&gt;() with no filter returns the row with the lowest id, or a new
        /// instance with id 0 and empty txsm when the table is empty.
        /// </summary>
        public int id { get; set; }
        public string txsm { get; set; } = "";
    }

    /// <summary>
    /// 补录申请
    /// </summary>
    public class Butian
    {
        public int ID { get; set; }
        public int UserInfoID { get; set; }
        public int Year { get; set; }
        public int Zhou { get; set; }
        public int jgid { get; set; }
        /// <summary>
        /// Each of the four DateTime properties calls DateTime.Now on its own, so a new instance
        /// holds its construction time in all four, possibly a few ticks apart, and Insert stores
        /// those unless they are set first.
        /// </summary>
        public DateTime BuTime { get; set; } = DateTime.Now;
        public DateTime StartTime { get; set; } = DateTime.Now;
        public DateTime EndTime { get; set; } = DateTime.Now;
        public DateTime Publish { get; set; } = DateTime.Now;
        public string Content { get; set; } = "";
        public string NoVerify { get; set; } = "";
        /// <summary>
        /// Bool columns start false on new instances and stay false after a NULL read.
        /// </summary>
        public bool IsEnd { get; set; }
        public bool IsVerify { get; set; }
        public bool IsZhidui { get; set; }
    }

    /// <summary>
    /// 操作日志
    /// </summary>
    public class OpLog
    {
        /// <summary>
        /// OpLogData.Insert sets AddTime again just before inserting, so the stored time is the
        /// insert time rather than the construction time.
        /// </summary>
        public int ID { get; set; }
        public int UserInfoID { get; set; }
        public string Content { get; set; } = "";
        public DateTime AddTime { get; set; } = DateTime.Now;
    }

    /// <summary>
    /// 中队要事日记
    /// </summary>
    public class CompanyDiary
    {
        /// <summary>
        /// Key is the lower-case id; SelectModel orders by it unless another column is named.
        /// </summary>
        public int id { get; set; }
        public int jgid { get; set; }
        public int yhid { get; set; }
        /// <summary>
        /// DateTime columns start at the construction time, so a record for any other day must have
        /// rq set before Insert.
        /// </summary>
        public DateTime rq { get; set; } = DateTime.Now;
        public DateTime bzjjsj { get; set; } = DateTime.Now;
        public DateTime gbjjsj { get; set; } = DateTime.Now;
        /// <summary>
        /// False unless the stored value converts to true.
        /// </summary>
        public bool isbutian { get; set; }
        /// <summary>
        /// The int columns below have no initializer and start at 0; Insert and Save write each one
        /// as its own column.
        /// </summary>
        public int bzrsgb { get; set; }
        public int bzrszs { get; set; }
        public int syrsgb { get; set; }
        public int syrszs { get; set; }
        public int syrshtzxfy { get; set; }
        public int zgrsgb { get; set; }
        public int zgrszs { get; set; }
        public int zgrshtzxfy { get; set; }
        public int zcydrs { get; set; }
        public int zcsdrs { get; set; }
        public int swydrs { get; set; }
        public int swsdrs { get; set; }
        public int xwydrs { get; set; }
        public int xwsdrs { get; set; }
        public int wsydrs { get; set; }
        public int wssdrs { get; set; }
        /// <summary>
        /// String fields start empty, so Insert sends empty strings, not null, for anything the
        /// caller leaves alone.
        /// </summary>
        public string tq { get; set; } = "";
        public string zdld { get; set; } = "";
        public string zclr { get; set; } = "";
        public string swlr { get; set; } = "";
        public string xwlr { get; set; } = "";
        public string wslr { get; set; } = "";
        public string zcdkl { get; set; } = "";
        public string swdkl { get; set; } = "";
        public string xwdkl { get; set; } = "";
        public string wsdkl { get; set; } = "";
        public string gcqw { get; set; } = "";
        public string ryhzbbd { get; set; } = "";
        public string wqzb { get; set; } = "";
        public string gbjiaob { get; set; } = "";
        public string gbjieb { get; set; } = "";
        public string gbjjqk { get; set; } = "";
        public string bzjiaob { get; set; } = "";
        public string bzjieb { get; set; } = "";
        public string bzjjqk { get; set; } = "";
        public string bhclqk { get; set; } = "";
        public string sjtzqtzysx { get; set; } = "";
    }

    /// <summary>
    /// 大队要事日记
    /// </summary>
    public class DutyRecord
    {
        /// <summary>
        /// Begins with the same id, jgid, yhid, rq and isbutian columns as CompanyDiary, but its
        /// remaining columns differ and it maps to its own DutyRecord table.
        /// </summary>
        public int id { get; set; }
        public int jgid { get; set; }
        public int yhid { get; set; }
        public DateTime rq { get; set; } = DateTime.Now;
        public DateTime ldjjsj { get; set; } = DateTime.Now;
        public DateTime gbjjsj { get; set; } = DateTime.Now;
        public bool isbutian { get; set; }
        public int bjrs { get; set; }
        public int syrs { get; set; }
        public int sywzgy { get; set; }
        public int syrshj { get; set; }
        public int zgzwrs { get; set; }
        public int zgzwwzgy { get; set; }
        public int zgzwrshj { get; set; }
        public string tq { get; set; } = "";
        public string dddbld { get; set; } = "";
        public string ldjiaobz { get; set; } = "";
        public string ldjiebz { get; set; } = "";
        public string ldjbqk { get; set; } = "";
        public string gbjiaobz { get; set; } = "";
        public string gbjiebz { get; set; } = "";
        public string gbjbqk { get; set; } = "";
        public string xfjdywgz { get; set; } = "";
        public string zqxl { get; set; } = "";
        public string mhjy { get; set; } = "";
        public string dwgljygz { get; set; } = "";
        public string sjtzqtzysx { get; set; } = "";
    }

    /// <summary>
    /// 支队要事周记
    /// </summary>
    public class DetachmentWeeklyDiary
    {
        /// <summary>
        /// Has int year and djz columns where the daily records have rq; both start at 0 and need
        /// setting before Insert.
        /// </summary>
        public int id { get; set; }
        public int jgid { get; set; }
        public int yhid { get; set; }
        public int year { get; set; }
        public int djz { get; set; }
        public bool isbutian { get; set; }
        public int gbpzrs { get; set; }
        public int zspzrs { get; set; }
        public int pzrshj { get; set; }
        public int gbsyrs { get; set; }
        public int zssyrs { get; set; }
        public int wzgysyrs { get; set; }
        public int syrshj { get; set; }
        public int gbzgzwrs { get; set; }
        public int zszgzwrs { get; set; }
        public int wzgyzgzwrs { get; set; }
        public int zgzwrshj { get; set; }
        public string zdzbgb { get; set; } = "";
        /// <summary>
        /// Five string properties repeat for each prefix x1 to x7, each its own column, so the
        /// table needs all 35 of them for the GetOrdinal lookups in SelectModel to succeed.
        /// </summary>
        public string x1dbld { get; set; } = "";
        public string x1zbgb { get; set; } = "";
        public string x1zhz { get; set; } = "";
        public string x1zhzzl { get; set; } = "";
        public string x1jbjk { get; set; } = "";
        public string x2dbld { get; set; } = "";
        public string x2zbgb { get; set; } = "";
        public string x2zhz { get; set; } = "";
        public string x2zhzzl { get; set; } = "";
        public string x2jbjk { get; set; } = "";
        public string x3dbld { get; set; } = "";
        public string x3zbgb { get; set; } = "";
        public string x3zhz { get; set; } = "";
        public string x3zhzzl { get; set; } = "";
        public string x3jbjk { get; set; } = "";
        public string x4dbld { get; set; } = "";
        public string x4zbgb { get; set; } = "";
        public string x4zhz { get; set; } = "";
        public string x4zhzzl { get; set; } = "";
        public string x4jbjk { get; set; } = "";
        public string x5dbld { get; set; } = "";
        public string x5zbgb { get; set; } = "";
        public string x5zhz { get; set; } = "";
        public string x5zhzzl { get; set; } = "";
        public string x5jbjk { get; set; } = "";
        public string x6dbld { get; set; } = "";
        public string x6zbgb { get; set; } = "";
        public string x6zhz { get; set; } = "";
        public string x6zhzzl { get; set; } = "";
        public string x6jbjk { get; set; } = "";
        public string x7dbld { get; set; } = "";
        public string x7zbgb { get; set; } = "";
        public string x7zhz { get; set; } = "";
        public string x7zhzzl { get; set; } = "";
        public string x7jbjk { get; set; } = "";
        public string zdyzzygz { get; set; } = "";
        public string slbyzzygz { get; set; } = "";
        public string zzcyzzygz { get; set; } = "";
        public string hqcyzzygz { get; set; } = "";
        public string fhcyzzygz { get; set; } = "";
        public string sjtzzsjqtzssx { get; set; } = "";
    }

    /// <summary>
    /// 周课程表
    /// </summary>
    public class PeriodRecord
    {
        /// <summary>
        /// Every property here becomes a column on read and a parameter on write, so Insert builds
        /// a single statement with one parameter for each non-key property.
        /// </summary>
        public int id { get; set; }
        public int jgid { get; set; }
        public int yhid { get; set; }
        public int year { get; set; }
        public int djz { get; set; }
        /// <summary>
        /// Like other DateTime fields it defaults to the construction time.
        /// </summary>
        public DateTime xrrq { get; set; } = DateTime.Now;
        /// <summary>
        /// Groups x1 to x5 each hold a zclr field, four numbered ks, cklr, ckdd and ckzzr sets and
        /// a kwhd set; x6 has only sets 1 and 2 and x7 only set 1, and the table columns must match
        /// this exactly.
        /// </summary>
        public string x1zclr { get; set; } = "";
        public string x1ks1 { get; set; } = "";
        public string x1cklr1 { get; set; } = "";
        public string x1ckdd1 { get; set; } = "";
        public string x1ckzzr1 { get; set; } = "";
        public string x1kwhdlr { get; set; } = "";
        public string x1kwhddd { get; set; } = "";
        public string x1kwhdzzr { get; set; } = "";
        public string x1ks2 { get; set; } = "";
        public string x1cklr2 { get; set; } = "";
        public string x1ckdd2 { get; set; } = "";
        public string x1ckzzr2 { get; set; } = "";
        public string x1ks3 { get; set; } = "";
        public string x1cklr3 { get; set; } = "";
        public string x1ckdd3 { get; set; } = "";
        public string x1ckzzr3 { get; set; } = "";
        public string x1ks4 { get; set; } = "";
        public string x1cklr4 { get; set; } = "";
        public string x1ckdd4 { get; set; } = "";
        public string x1ckzzr4 { get; set; } = "";
        public string x2zclr { get; set; } = "";
        public string x2ks1 { get; set; } = "";
        public string x2cklr1 { get; set; } = "";
        public string x2ckdd1 { get; set; } = "";
        public string x2ckzzr1 { get; set; } = "";
        public string x2kwhdlr { get; set; } = "";
        public string x2kwhddd { get; set; } = "";
        public string x2kwhdzzr { get; set; } = "";
        public string x2ks2 { get; set; } = "";
        public string x2cklr2 { get; set; } = "";
        public string x2ckdd2 { get; set; } = "";
        public string x2ckzzr2 { get; set; } = "";
        public string x2ks3 { get; set; } = "";
        public string x2cklr3 { get; set; } = "";
        public string x2ckdd3 { get; set; } = "";
        public string x2ckzzr3 { get; set; } = "";
        public string x2ks4 { get; set; } = "";
        public string x2cklr4 { get; set; } = "";
        public string x2ckdd4 { get; set; } = "";
        public string x2ckzzr4 { get; set; } = "";
        public string x3zclr { get; set; } = "";
        public string x3ks1 { get; set; } = "";
        public string x3cklr1 { get; set; } = "";
        public string x3ckdd1 { get; set; } = "";
        public string x3ckzzr1 { get; set; } = "";
        public string x3kwhdlr { get; set; } = "";
        public string x3kwhddd { get; set; } = "";
        public string x3kwhdzzr { get; set; } = "";
        public string x3ks2 { get; set; } = "";
        public string x3cklr2 { get; set; } = "";
        public string x3ckdd2 { get; set; } = "";
        public string x3ckzzr2 { get; set; } = "";
        public string x3ks3 { get; set; } = "";
        public string x3cklr3 { get; set; } = "";
        public string x3ckdd3 { get; set; } = "";
        public string x3ckzzr3 { get; set; } = "";
        public string x3ks4 { get; set; } = "";
        public string x3cklr4 { get; set; } = "";
        public string x3ckdd4 { get; set; } = "";
        public string x3ckzzr4 { get; set; } = "";
        public string x4zclr { get; set; } = "";
        public string x4ks1 { get; set; } = "";
        public string x4cklr1 { get; set; } = "";
        public string x4ckdd1 { get; set; } = "";
        public string x4ckzzr1 { get; set; } = "";
        public string x4kwhdlr { get; set; } = "";
        public string x4kwhddd { get; set; } = "";
        public string x4kwhdzzr { get; set; } = "";
        public string x4ks2 { get; set; } = "";
        public string x4cklr2 { get; set; } = "";
        public string x4ckdd2 { get; set; } = "";
        public string x4ckzzr2 { get; set; } = "";
        public string x4ks3 { get; set; } = "";
        public string x4cklr3 { get; set; } = "";
        public string x4ckdd3 { get; set; } = "";
        public string x4ckzzr3 { get; set; } = "";
        public string x4ks4 { get; set; } = "";
        public string x4cklr4 { get; set; } = "";
        public string x4ckdd4 { get; set; } = "";
        public string x4ckzzr4 { get; set; } = "";
        public string x5zclr { get; set; } = "";
        public string x5ks1 { get; set; } = "";
        public string x5cklr1 { get; set; } = "";
        public string x5ckdd1 { get; set; } = "";
        public string x5ckzzr1 { get; set; } = "";
        public string x5kwhdlr { get; set; } = "";
        public string x5kwhddd { get; set; } = "";
        public string x5kwhdzzr { get; set; } = "";
        public string x5ks2 { get; set; } = "";
        public string x5cklr2 { get; set; } = "";
        public string x5ckdd2 { get; set; } = "";
        public string x5ckzzr2 { get; set; } = "";
        public string x5ks3 { get; set; } = "";
        public string x5cklr3 { get; set; } = "";
        public string x5ckdd3 { get; set; } = "";
        public string x5ckzzr3 { get; set; } = "";
        public string x5ks4 { get; set; } = "";
        public string x5cklr4 { get; set; } = "";
        public string x5ckdd4 { get; set; } = "";
        public string x5ckzzr4 { get; set; } = "";
        public string x6zclr { get; set; } = "";
        public string x6ks1 { get; set; } = "";
        public string x6cklr1 { get; set; } = "";
        public string x6ckdd1 { get; set; } = "";
        public string x6ckzzr1 { get; set; } = "";
        public string x6kwhdlr { get; set; } = "";
        public string x6kwhddd { get; set; } = "";
        public string x6kwhdzzr { get; set; } = "";
        public string x6ks2 { get; set; } = "";
        public string x6cklr2 { get; set; } = "";
        public string x6ckdd2 { get; set; } = "";
        public string x6ckzzr2 { get; set; } = "";
        public string x7zclr { get; set; } = "";
        public string x7ks1 { get; set; } = "";
        public string x7cklr1 { get; set; } = "";
        public string x7ckdd1 { get; set; } = "";
        public string x7ckzzr1 { get; set; } = "";
        public string x7kwhdlr { get; set; } = "";
        public string x7kwhddd { get; set; } = "";
        public string x7kwhdzzr { get; set; } = "";
    }

    /// <summary>
    /// 中队查铺查哨
    /// </summary>
    public class SquadronInspection
    {
        /// <summary>
        /// zdysrjid is an ordinary int column to DbORM; nothing ties it to another table, and an
        /// unset value is stored as 0.
        /// </summary>
        public int id { get; set; }
        public int zdysrjid { get; set; }
        public string jcr { get; set; } = "";
        public string jcqk { get; set; } = "";
        public DateTime sj { get; set; } = DateTime.Now;
    }

    /// <summary>
    /// 大队查铺查哨
    /// </summary>
    public class BattalionInspection
    {
        /// <summary>
        /// Same fields as SquadronInspection except ddysrjid, stored in its own table named after
        /// this class.
        /// </summary>
        public int id { get; set; }
        public int ddysrjid { get; set; }
        public string jcr { get; set; } = "";
        public string jcqk { get; set; } = "";
        public DateTime sj { get; set; } = DateTime.Now;
    }

    /// <summary>
    /// 中队临时来队亲属
    /// </summary>
    public class SquadronTempRelative
    {
        /// <summary>
        /// Both DateTime columns default to the construction time, so unset laidsj and lidsj come
        /// out nearly equal.
        /// </summary>
        public int id { get; set; }
        public int zdysrjid { get; set; }
        public string gbxm { get; set; } = "";
        public string gx { get; set; } = "";
        public string qsxm { get; set; } = "";
        public DateTime laidsj { get; set; } = DateTime.Now;
        public DateTime lidsj { get; set; } = DateTime.Now;
    }

    /// <summary>
    /// 中队请假外出
    /// </summary>
    public class SquadronVisitRecord
    {
        /// <summary>
        /// Shares its field set with ExtraRecordItem and LeaveTripRecord, differing only in the
        /// name of the int column after id; each class reads and writes only its own table.
        /// </summary>
        public int id { get; set; }
        public int zdysrjid { get; set; }
        public string xm { get; set; } = "";
        public string zw { get; set; } = "";
        public string sy { get; set; } = "";
        public string pzr { get; set; } = "";
        public string sjtsunit { get; set; } = "";
        public string cjssunit { get; set; } = "";
        /// <summary>
        /// The int columns start at 0 while their companion unit strings start empty.
        /// </summary>
        public int sjts { get; set; }
        public int cjss { get; set; }
        public DateTime ldsj { get; set; } = DateTime.Now;
        public DateTime gdsj { get; set; } = DateTime.Now;
    }

    /// <summary>
    /// 大队请假外出
    /// </summary>
    public class ExtraRecordItem
    {
        public int id { get; set; }
        /// <summary>
        /// The int column after the key here is ddysrjid.
        /// </summary>
        public int ddysrjid { get; set; }
        public string xm { get; set; } = "";
        public string zw { get; set; } = "";
        public string sy { get; set; } = "";
        public string pzr { get; set; } = "";
        public string sjtsunit { get; set; } = "";
        public string cjssunit { get; set; } = "";
        public int sjts { get; set; }
        public int cjss { get; set; }
        public DateTime ldsj { get; set; } = DateTime.Now;
        public DateTime gdsj { get; set; } = DateTime.Now;
    }

    /// <summary>
    /// 支队请假外出
    /// </summary>
    public class LeaveTripRecord
    {
        public int id { get; set; }
        /// <summary>
        /// The int column after the key here is zhidysrjid.
        /// </summary>
        public int zhidysrjid { get; set; }
        public string xm { get; set; } = "";
        public string zw { get; set; } = "";
        public string sy { get; set; } = "";
        public string pzr { get; set; } = "";
        public string sjtsunit { get; set; } = "";
        public string cjssunit { get; set; } = "";
        public int sjts { get; set; }
        public int cjss { get; set; }
        /// <summary>
        /// Both DateTime fields default to the construction time, so an unset gdsj ends up roughly
        /// equal to ldsj rather than empty.
        /// </summary>
        public DateTime ldsj { get; set; } = DateTime.Now;
        public DateTime gdsj { get; set; } = DateTime.Now;
    }
}
