/*
 * Team of people that can be merged into a new team with either + or the static Add, which do the
 * same thing.
 */
using System.Collections.Generic;

namespace HelloConsole
{
    public class CTeam
    {
        public List<CPerson> People = new List<CPerson>(); //人员列表

        //重载+运算符，实现CTeam对象加法可以得到叠加后的CTeam
        public static CTeam operator +(CTeam team1, CTeam team2)
        {
            // Neither input changes: the new list holds team1's people and then team2's, sharing
            // the same objects and keeping duplicates.
            CTeam teamNew = new CTeam();
            teamNew.People.AddRange(team1.People);
            teamNew.People.AddRange(team2.People);
            return teamNew;
        }

        //静态Add方法，实现CTeam对象加法可以得到叠加后的CTeam
        public static CTeam Add(CTeam team1, CTeam team2)
        {
            CTeam teamNew = new CTeam();

            teamNew.People.AddRange(team1.People);
            teamNew.People.AddRange(team2.People);

            return teamNew;
        }
    }
}
