/*
 * Lets the user pick a class and one of its assignments, then deletes that assignment through
 * DADB.DeleteAssignment. The class combo drives the assignment combo: its SelectedIndexChanged
 * handler, wired in InitializeComponent, rebinds the assignment list for the newly chosen class.
 * Pressing Enter triggers Cancel, since the form's accept button is the Cancel button.
 */
using System;
using System.Windows.Forms;

namespace Elvezo
{
    public partial class DeleteAssignmentDialog : Form
    {
          public DeleteAssignmentDialog()
         {
             InitializeComponent();

             //
             //  Populate form controls with appropriate values
             //
             _comboClasses.DisplayMember = "CLASS_NAME";
             _comboClasses.ValueMember = "CLASS_ID";
             _comboClasses.DataSource = Velvito.ALL_CLASSES;
             _comboClasses.SelectedValue = Velvito.SELECTED_CLASS;

             // The unboxing cast needs a selected class; a null SelectedValue makes it throw. The
             // second argument is the placeholder text listed with the class's assignments.
             System.Collections.ArrayList assignmentsInClass = DADB.GetAssignmentsInClass((int)_comboClasses.SelectedValue, "-Select Assignment-");
             _comboAssignments.DisplayMember = "name";
             _comboAssignments.ValueMember = "id";
             _comboAssignments.DataSource = assignmentsInClass;
         }

         private void BindAssignments()
         {
             System.Collections.ArrayList assignmentsInClass = DADB.GetAssignmentsInClass((int)_comboClasses.SelectedValue, "-Select Assignment-");
             // An empty result leaves the combo's current items bound.
             if (assignmentsInClass.Count > 0)
             {
                _comboAssignments.DisplayMember = "name";
                _comboAssignments.ValueMember = "id";
                _comboAssignments.DataSource = assignmentsInClass;
             }	
             
         }

          private void CancelClicked(object sender, EventArgs e)
          {
              //  Just close - no changes are saved
              this.Close();
          }

          private void DeleteAssignmentClick(object sender, EventArgs e)
          {
              // The placeholder entry (id 0) names no assignment: the dialog stays open for a
              // choice.
              int assignmentId = (int) _comboAssignments.SelectedValue;
              if (assignmentId == 0)
              {
                  MessageBox.Show(this, "Please select the assignment to delete.", "No Assignment Selected");
                  return;
              }
              // Deletion runs only after the placeholder check passes, and the dialog then closes.
              DADB.DeleteAssignment(assignmentId);
              this.Close();
          }

         private void ClassChanged(object sender, EventArgs e)
         {
             BindAssignments();
         }

    }
}
