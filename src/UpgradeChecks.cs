/*
 * Applies the weighted-grades schema upgrade once, treating the presence of the gradeweight table
 * as the sign that it already ran.
 */
using System.Data.SqlClient;

namespace Elvezo
{
	public class UpgradeChecks
	{
		internal static void AddWeightedGrades()
		{
			bool gradeWeightsExist = DADB.DoesTableExist( "gradeweight" );
			if( gradeWeightsExist )
				return;

			DADB.CreateWeightedGradesTable();
			DADB.AddIntColumn( "assignments", "weightcategory" );
			DADB.AddWeightedGradeReport();
		}
	}
}
