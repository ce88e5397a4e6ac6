/*
 * Serializable question-and-answer entry with publish date, publishing user id and name, and a
 * status string.
 */
using System;

namespace WelreNor.DataType.ERP.Company {
	[Serializable]
	public class FAQ {
		public long		ID;
		public DateTime	DatePublish;
		public long		PublishUserId;
		public string	PublishUserName;
		public string	Question;
		public string	Answer;
		public string	Status;

		public FAQ() {
		}
	}
}
