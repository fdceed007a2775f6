/*
 * Recomputes Ns on the record behind the visible card, saves it, then sends an FCM push that names
 * the user and the opportunity.
 */
using galbero.Models;
using galbero.Services;
using System;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace galbero.LogIn
{	
	public partial class ProjectUpdateView : ContentPage

    {

        async void ButtonUpdate_Clicked(object sender, EventArgs e)
        {
            // The visible card index selects the record, so it must lie within Global.lMapData or
            // ElementAt throws.
            double Fifth = Global.lMapData.ElementAt<tblmapdata>(this.MainCardLayout.VisibleCardIndex).Um + Global.lMapData.ElementAt<tblmapdata>(this.MainCardLayout.VisibleCardIndex).Ns3 + Global.lMapData.ElementAt<tblmapdata>(this.MainCardLayout.VisibleCardIndex).Um3;
           tblmapdata todo = new tblmapdata();
             todo = Global.lMapData.ElementAt<tblmapdata>(this.MainCardLayout.VisibleCardIndex);
            todo.Ns = Fifth;
            await mapdataManager.SaveTaskAsync(todo);
            SendPush push = new SendPush();
            // Strips spaces and the leading role prefix, so "super, approver, sales" becomes
            // "sales".
            var output = Global.skillSet.Replace(" ", "").Replace("super,approver,", "");
            //sent the push
            await push.Push("fcm", output, todo.Op.ToUpper() + " :  Funnel information updated by " + Global.UserID + " - " + todo.Opportunitydetails);
        }
    }
}
