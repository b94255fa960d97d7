using BrariTec.Api;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BrariTec.SharedBusiness
{
    /// <summary>
    /// The company skill tree. A skill's name ends with its place in the tree: group, branch,
    /// depth (FINANCE_ParkingFee_111 is group 1, branch 1, depth 1). A group's Main skill (X00)
    /// is open to all, a branch's first skill (XY0) needs the group's Main and every deeper skill
    /// needs the one above it; a skill with no number (FBO_EnhancedQueries) hangs under its
    /// group's Main. DELETED skills are not listed.
    /// </summary>
    public static class CompanySkillsSharedBusiness
    {
        /// <summary>Levels of a skill: the skill tree view shows up to 5 bubbles.</summary>
        public const int SKILL_MAX_LEVELS = 5;

        /// <summary>Skill points a level costs.</summary>
        public const int SKILL_LEVEL_COST = 1;

        public static List<CompanySkillInfo> GetSkillsInfos(List<Api.CompanySkillEnum> acquiredSkills)
        {
            List<CompanySkillInfo> infos = new List<CompanySkillInfo>();
            foreach (Api.CompanySkillEnum skill in Enum.GetValues(typeof(Api.CompanySkillEnum)))
            {
                string name = skill.ToString();
                if (name.EndsWith("_DELETED"))
                {
                    continue;
                }

                Api.CompanySkillEnum? parent = GetParentSkill(skill);
                string title = GetTitle(name);
                CompanySkillInfo info = new CompanySkillInfo()
                {
                    Skill = skill,
                    Title = title,
                    BackgroundImage = name + ".png",
                    MaxBulles = SKILL_MAX_LEVELS,
                    BulleCost = SKILL_LEVEL_COST,
                    CanAccess = parent == null || (acquiredSkills != null && acquiredSkills.Contains(parent.Value)),
                    Bulle1Desc = $"{title}: level 1",
                    Bulle2Desc = $"{title}: level 2",
                    Bulle3Desc = $"{title}: level 3",
                    Bulle4Desc = $"{title}: level 4",
                    Bulle5Desc = $"{title}: level 5",
                };
                infos.Add(info);
            }
            return infos;
        }

        /// <summary>
        /// The skill that opens this one, or null for a group's Main skill.
        /// </summary>
        public static Api.CompanySkillEnum? GetParentSkill(Api.CompanySkillEnum skill)
        {
            string[] parts = skill.ToString().Split('_');
            string group = parts[0];
            Api.CompanySkillEnum[] groupSkills = Enum.GetValues(typeof(Api.CompanySkillEnum)).Cast<Api.CompanySkillEnum>()
                .Where(s => s.ToString().StartsWith(group + "_") && !s.ToString().EndsWith("_DELETED")).ToArray();

            if (!int.TryParse(parts[parts.Length - 1], out int number))
            {
                return groupSkills.First(s => GetNumber(s) % 100 == 0);
            }
            if (number % 100 == 0)
            {
                return null;
            }
            int parentNumber = number % 10 == 0 ? number - number % 100 : number - 1;
            return groupSkills.First(s => GetNumber(s) == parentNumber);
        }

        private static int GetNumber(Api.CompanySkillEnum skill)
        {
            string[] parts = skill.ToString().Split('_');
            return int.TryParse(parts[parts.Length - 1], out int number) ? number : -1;
        }

        /// <summary>
        /// FINANCE_ParkingFee_111 gives "Parking Fee".
        /// </summary>
        private static string GetTitle(string name)
        {
            string[] parts = name.Split('_');
            string word = parts.Length > 1 ? parts[1] : parts[0];
            if (word.ToUpperInvariant() == word)
            {
                word = word.Substring(0, 1) + word.Substring(1).ToLowerInvariant();
            }
            return string.Concat(word.Select((c, i) => i > 0 && char.IsUpper(c) && char.IsLower(word[i - 1]) ? " " + c : c.ToString()));
        }
    }
}
