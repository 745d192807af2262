/*
 * Reads database users, database roles and server roles over a live connection, using sysusers,
 * sysmembers and the sp_helpsrvrole procedures, and gives each one a script. Users get their
 * descriptions from USER-level MS_Description properties, which are fetched in a single query and
 * matched by name. Roles get their member names and their script from AddMembers, driven by one
 * create format and one member format.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using DBWrapper.Classes;

namespace DBWrapper.Parsers.MSSQL
{
    /// <summary>
    /// Reads users and roles; the scripts use the system views every version since 2000 has.
    /// </summary>
    internal class MSSQLSecurityParser
    {
        internal virtual List<SQLUser> UsersGetList(SqlConnection connection)
        {
            var descriptions = MSSQLParserHelper.ReadList(connection, "SELECT CAST(objname AS nvarchar(128)), CAST(value AS nvarchar(4000)) FROM ::fn_listextendedproperty(N'MS_Description', N'USER', NULL, NULL, NULL, NULL, NULL)",
                r => new NameValueItem(MSSQLParserHelper.ToText(r[0]), MSSQLParserHelper.ToText(r[1])));

            // Rows that are SQL roles or application roles, or that lack database access, are left
            // out. The result is ordered by name.
            return MSSQLParserHelper.ReadList(connection, "SELECT uid, name FROM sysusers WHERE issqlrole = 0 AND isapprole = 0 AND hasdbaccess = 1 ORDER BY name", r =>
            {
                string name = MSSQLParserHelper.ToText(r[1]);
                string description = findDescription(descriptions, name);
                string script = string.Format("CREATE USER [{0}]", name);
                if (!string.IsNullOrEmpty(description)) script += MSSQLDescriptionUpdater.UserGetDescriptionScript(name, description);
                return new SQLUser(MSSQLParserHelper.ToInt(r[0]), name, description, script);
            });
        }

        internal virtual List<SQLRole> DatabaseRolesGetList(SqlConnection connection)
        {
            var roles = MSSQLParserHelper.ReadList(connection, "SELECT uid, name FROM sysusers WHERE issqlrole = 1 ORDER BY name",
                r => new SQLRole(MSSQLParserHelper.ToInt(r[0]), MSSQLParserHelper.ToText(r[1]), string.Empty));
            // Each row pairs a role name with a member name, with sysusers joined twice: once by
            // the group uid and once by the member uid.
            var members = MSSQLParserHelper.ReadList(connection, "SELECT r.name, u.name FROM sysmembers m JOIN sysusers r ON r.uid = m.groupuid JOIN sysusers u ON u.uid = m.memberuid",
                r => new NameValueItem(MSSQLParserHelper.ToText(r[0]), MSSQLParserHelper.ToText(r[1])));

            return AddMembers(roles, members, "CREATE ROLE [{0}]", "EXEC sp_addrolemember N'{0}', N'{1}'");
        }

        internal virtual List<SQLRole> ServerRolesGetList(SqlConnection connection)
        {
            // Server roles have no uid here, so each gets id 0, and its second column becomes the
            // description.
            var roles = MSSQLParserHelper.ReadList(connection, "EXEC sp_helpsrvrole",
                r => new SQLRole(0, MSSQLParserHelper.ToText(r[0]), MSSQLParserHelper.ToText(r[1])));
            var members = MSSQLParserHelper.ReadList(connection, "EXEC sp_helpsrvrolemember",
                r => new NameValueItem(MSSQLParserHelper.ToText(r[0]), MSSQLParserHelper.ToText(r[1])));

            // An empty create format means no create line is written. The member format lists {1}
            // before {0}, so role sysadmin with member sa gives EXEC sp_addsrvrolemember N'sa',
            // N'sysadmin'.
            return AddMembers(roles, members, string.Empty, "EXEC sp_addsrvrolemember N'{1}', N'{0}'");
        }

        /// <summary>
        /// Gives each role the names of its members (pairs of role and member name) and its script:
        /// the role's creation, then a line per member.
        /// </summary>
        internal static List<SQLRole> AddMembers(List<SQLRole> roles, List<NameValueItem> members, string createFormat, string memberFormat)
        {
            foreach (var role in roles)
            {
                // Members are matched to roles by exact, case-sensitive name. A role without
                // members gets an empty list, so its script is only the create line, or empty when
                // there is none.
                role.Users = members.Where(x => x.Name == role.Name).Select(x => (string)x.Value).ToList();
                var lines = role.Users.Select(user => string.Format(memberFormat, role.Name, user));
                // The create line is put ahead of the member lines only when a create format is
                // given.
                if (!string.IsNullOrEmpty(createFormat)) lines = new[] { string.Format(createFormat, role.Name) }.Concat(lines);
                role.SQLScript = string.Join(Environment.NewLine, lines);
            }
            return roles;
        }

        private static string findDescription(List<NameValueItem> descriptions, string name)
        {
            // Descriptions are matched ignoring case, so a property stored for DBO still attaches
            // to user dbo. The first match wins, and no match gives an empty string.
            var res = descriptions.FirstOrDefault(x => string.Equals(x.Name, name, StringComparison.OrdinalIgnoreCase));
            return res == null ? string.Empty : (string)res.Value;
        }
    }
}
