/*
 * A salary line that pairs a subject name with an amount and a note. The four static strings are
 * ready-made subject names to pass as subjectName.
 */
namespace WelreNor.DataType.ERP.Finance
{
	/// <summary>
	/// 某人的某月的收入和支出情况
	/// </summary>
	public class SalaryDetail : IDataIO 
	{
		public string			SubjectName;
		public float			Money;
		public string			Note;

		public SalaryDetail() {}
		public SalaryDetail(string subjectName, float money, string note) {
			SubjectName = subjectName;
			Money = money;
			Note = note;
		}

		/// <summary>
		/// 一些常用未加入TB_Subject的科目
		/// </summary>
		public static readonly string BasicSalary =		"BasicSalary";
		public static readonly string Commission =		"Commission";
		public static readonly string Fine =			"Fine";
		public static readonly string Bonus =			"Bonus";

		/// <summary>
		/// SubjectName, Money and Note are written and read in this order, so both directions must
		/// keep it.
		/// </summary>
		public Data DataIO(Data data, IOMode io)
		{
			data.IO(ref SubjectName, io);
			data.IO(ref Money, io);
			data.IO(ref Note, io);
			return data;
		}
	}
}
