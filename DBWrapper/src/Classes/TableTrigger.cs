/*
 * Describes one trigger with its owner, name, ANSI nulls and quoted identifier settings, firing
 * action, timing type and script. The cache-item constructor turns the item's integer flags into
 * booleans and enum values through the two private helpers, treating only 1 as set. It takes Owner
 * from the item's Schema. Every constructor leaves SQLScript empty.
 */
using DBTypes.Enums;
using DBWrapper.Cache;
using System;

namespace DBWrapper.Classes
{
	public class TableTrigger
	{
		public int Id
		{
			get;
			set;
		}

		public string Owner
		{
			get;
			set;
		}

		public string Name
		{
			get;
			set;
		}

		public bool ANSINullsON
		{
			get;
			set;
		}

		public bool QuotedIdentifierON
		{
			get;
			set;
		}

		public ETriggerAction Action
		{
			get;
			set;
		}

		public ETriggerType Type
		{
			get;
			set;
		}

		public string Description
		{
			get;
			set;
		}

		public string SQLScript
		{
			get;
			set;
		}

		public string FullName
		{
			get
			{
				// Puts owner and name inside one pair of brackets with a colon between them, e.g.
				// [dbo:trgAudit].
				return string.Format("[{0}:{1}]", this.Owner, this.Name);
			}
		}

		public TableTrigger() : this(string.Empty, string.Empty)
		{
		}

		public TableTrigger(string _name, string _owner) : this(_name, _owner, ETriggerAction.NONE, ETriggerType.NONE)
		{
		}

		public TableTrigger(string _name, string _owner, ETriggerAction _action, ETriggerType _type) : this(0, _name, _owner, false, false, _action, _type, string.Empty)
		{
		}

		public TableTrigger(MSSQLSysObjectCacheItem so) : this(so.Id, so.Name, so.Schema, so.AnsiNullsOn == 1, so.QuotedIdentOn == 1, TableTrigger.getAction(so), TableTrigger.getTriggerType(so), string.Empty)
		{
		}

		public TableTrigger(int _id, string _name, string _owner, bool _ansiNullsON, bool _quotedIdentifierON, ETriggerAction _action, ETriggerType _type, string _description)
		{
			this.Id = _id;
			this.Name = _name;
			this.Owner = _owner;
			this.ANSINullsON = _ansiNullsON;
			this.QuotedIdentifierON = _quotedIdentifierON;
			this.Action = _action;
			this.Type = _type;
			this.Description = _description;
			this.SQLScript = string.Empty;
		}

		/// <summary>
		/// Returns a single action even if several flags are set. Update wins over delete, and
		/// delete over insert, so a trigger flagged for update and insert reports UPDATE.
		/// </summary>
		private static ETriggerAction getAction(MSSQLSysObjectCacheItem so)
		{
			if (so.IsUpdateTrigger == 1)
			{
				return ETriggerAction.UPDATE;
			}
			if (so.IsDeleteTrigger == 1)
			{
				return ETriggerAction.DELETE;
			}
			if (so.IsInsertTrigger == 1)
			{
				return ETriggerAction.INSERT;
			}
			return ETriggerAction.NONE;
		}

		/// <summary>
		/// AFTER is checked before INSTEAD. If neither flag equals 1, the type is NONE.
		/// </summary>
		private static ETriggerType getTriggerType(MSSQLSysObjectCacheItem so)
		{
			if (so.IsAfterTrigger == 1)
			{
				return ETriggerType.AFTER;
			}
			if (so.IsInsteadOfTrigger == 1)
			{
				return ETriggerType.INSTEAD;
			}
			return ETriggerType.NONE;
		}
	}
}
