/*
 * Data shapes for saving a user task. UserTask carries ids (Id, UserId, SubuserId), a state, a
 * date, a title and description, reward details, links and a Version byte array.
 * SaveUserTaskResponse returns only an integer Id. UserTask declares its fields together at the
 * top and exposes them through plain properties with no checks.
 */
using System;
using System.Collections.Generic;
using QuataVik.OnlineBanking.Common.Enums;
using Newtonsoft.Json;

namespace QuataVik.InternetBank.Web.API.Common.Models
{
	public class UserTask
	{
		private QuataVik.OnlineBanking.Common.Enums.UserTaskState _State;
		private int _SubuserId;
		private System.DateTime _Date;
		private string _Title;
		private QuataVik.OnlineBanking.Common.Enums.UserTaskRewardType _RewardType;
		private decimal? _RewardAmount;
		private string _RewardText;
		private Guid? _RewardDocumentId;
		private string _Description;
		private int _Id;
		private int _UserId;
		private List<Link> _Links;
		private byte[] _Version;

		public UserTask()
		{
		}

		#region Properties
		/// <summary>
		/// The getter and setter pass the array by reference, so changing the returned array
		/// changes the one held here.
		/// </summary>
		public byte[] Version
		{
			get { return _Version; }
			set { _Version = value; }
		}

		public int Id
		{
			get { return _Id; }
			set { _Id = value; }
		}

		public int UserId
		{
			get { return _UserId; }
			set { _UserId = value; }
		}

		public int SubuserId
		{
			get { return _SubuserId; }
			set { _SubuserId = value; }
		}

		public QuataVik.OnlineBanking.Common.Enums.UserTaskState State
		{
			get { return _State; }
			set { _State = value; }
		}

		/// <summary>
		/// Json.NET uses DateConverter for this date, as for InquestDate in CompulsoryEnforcement.
		/// </summary>
		[JsonConverter(typeof(DateConverter))]
		public System.DateTime Date
		{
			get { return _Date; }
			set { _Date = value; }
		}

		public string Title
		{
			get { return _Title; }
			set { _Title = value; }
		}

		public QuataVik.OnlineBanking.Common.Enums.UserTaskRewardType RewardType
		{
			get { return _RewardType; }
			set { _RewardType = value; }
		}

		/// <summary>
		/// RewardAmount and RewardDocumentId are nullable, so a task can leave them unset. Nothing
		/// here links RewardType to which of them, or RewardText, must be filled.
		/// </summary>
		public decimal? RewardAmount
		{
			get { return _RewardAmount; }
			set { _RewardAmount = value; }
		}

		public string RewardText
		{
			get { return _RewardText; }
			set { _RewardText = value; }
		}

		public Guid? RewardDocumentId
		{
			get { return _RewardDocumentId; }
			set { _RewardDocumentId = value; }
		}

		public string Description
		{
			get { return _Description; }
			set { _Description = value; }
		}

		/// <summary>
		/// Null until assigned, since the constructor creates no list.
		/// </summary>
		public List<Link> Links
		{
			get { return _Links; }
			set { _Links = value; }
		}
		#endregion
	}

	public class SaveUserTaskResponse
	{
		private int _Id;

		public SaveUserTaskResponse()
		{
		}

		#region Properties
		public int Id
		{
			get { return _Id; }
			set { _Id = value; }
		}
		#endregion
	}
}
