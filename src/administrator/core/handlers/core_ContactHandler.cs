/*
 * Handles admin requests for contact records: add or update a contact and optionally email the
 * stored comment back as a reply, view one contact, list all contacts, delete one, or toggle its
 * "active" flag. ProcessRequest tests each request parameter in turn and does not stop after a
 * match, so one request carrying several parameters runs several actions in this order, each
 * writing to the same response. Every action opens its own BusinessLayer over CoreModelDataContext
 * and disposes it. Delete and lock/unlock then call RenderListContact, so the client gets the
 * refreshed list in the same response.
 */
using System;
using System.Web;
using System.Web.Routing;
using System.Collections.Generic;
using System.Web.Script.Serialization;
using VQModel;
using VQData;
using BRARALOR.administrator.core.sources;
using BRARALOR.administrator.common;

namespace BRARALOR.administrator.core.handlers
{
  /// <summary>
  /// Handler quản lý liên hệ
  /// </summary>
  public class core_ContactHandler : IHttpHandler, IRouteHandler
  {
    public void ProcessRequest(System.Web.HttpContext context)
    {
      #region Function

      #region add_contact
      string add_contact = context.Request["add_contact"];
      if (!string.IsNullOrEmpty(add_contact))
      {
        #region DataLayer/CoreModelDataContext
        // The raw add_contact value goes straight to InsertOrUpdate, and the returned record
        // drives the reply decision below.
        BusinessLayer<CoreModelDataContext> oLayer = new BusinessLayer<CoreModelDataContext>();
        VQModel.core_contact core_contact_data = oLayer.InsertOrUpdate<VQModel.core_contact>(add_contact);
        if ((bool)core_contact_data.reply)
        {
          string strToEmailID = core_contact_data.email;
          // The subject takes the host name of the current request, so replies name whichever host
          // the admin page was reached through.
          string strSubject = "Reply from website " + HttpContext.Current.Request.Url.Host;
          string strBody = core_contact_data.comment;
          string[] arrTo = new string[] { strToEmailID };
          ConfigData config = new ConfigData();
          // A missing key in the config dictionary throws KeyNotFoundException, and a non-numeric
          // port throws FormatException from Convert.ToInt32. Either one aborts the reply after
          // the record has already been saved.
          Dictionary<string, string> data = config.GetConfigToDic();
          string strSmtpClient = data["webmail_smtpserver"];
          int intPort = Convert.ToInt32(data["webmail_smtport"]);
          string strUserName = data["webmail_username"];
          string strMailPassword = data["webmail_password"];
          Helper.SendEmail(strSmtpClient, intPort, strUserName, strMailPassword, strSubject, strBody, arrTo);
          // The reply branch writes "Reply to !" plus the address instead of "Success", so the
          // client can tell which path ran.
          context.Response.Write("Reply to !" + strToEmailID);
        }
        else
        {
          context.Response.Write("Success");
        }

        oLayer.Dispose();
        #endregion
      }
      #endregion

      #region view_contact
      string view_contact = context.Request["view_contact"];
      if (!string.IsNullOrEmpty(view_contact))
      {
        // The Id is kept as the raw request string and matched against contact_id with Equals
        // inside the query predicate.
        object Id = context.Request["Id"];
        RenderContact(Id);
      }
      #endregion

      #region list_contact
      string list_contact = context.Request["list_contact"];
      if (!string.IsNullOrEmpty(list_contact))
      {
        RenderListContact();
      }
      #endregion

      #region delete_contact
      string delete_contact = context.Request["delete_contact"];
      if (!string.IsNullOrEmpty(delete_contact))
      {
        #region DataLayer/CoreModelDataContext
        BusinessLayer<CoreModelDataContext> oLayer = new BusinessLayer<CoreModelDataContext>();
        oLayer.Delete<VQModel.core_contact>(delete_contact);
        oLayer.Dispose();
        #endregion

        //sau khi xóa xong lấy lại danh sách
        RenderListContact();
      }
      #endregion

      #region lockunlock_contact
      string lockunlock_contact = context.Request["lockunlock_contact"];
      if (!string.IsNullOrEmpty(lockunlock_contact))
      {
        #region DataLayer/CoreModelDataContext
        BusinessLayer<CoreModelDataContext> oLayer = new BusinessLayer<CoreModelDataContext>();
        // The "active" argument names the field that LockUnLock toggles for the given contact.
        oLayer.LockUnLock<VQModel.core_contact>(lockunlock_contact, "active");
        oLayer.Dispose();
        #endregion

        //sau khi khoá/mở khoá xong lấy lại danh sách
        RenderListContact();
      }
      #endregion

      #endregion
    }

    /// <summary>
    /// Chi tiết liên hệ
    /// </summary>
    /// <param name="Id"></param>
    private void RenderContact(object Id)
    {
      Dictionary<string, object> data = new Dictionary<string, object>();

      //lấy chi tiết
      #region DataLayer/CoreModelDataContext
      BusinessLayer<CoreModelDataContext> oLayer = new BusinessLayer<CoreModelDataContext>(); // init db
      object core_contact_data = oLayer.Get<VQModel.core_contact>( //get data
        a => a.contact_id.Equals(Id),
        a => new
        {
          contact_id = a.contact_id,
          email = a.email,
          fullname = a.fullname,
          phone = a.phone,
          address = a.address,
          contents = a.contents,
          datecontact = a.datecontact,
          reply = a.reply,
          comment = a.comment,
          datereply = a.datereply,
          active = a.active
        }
      );
      // When no contact matches, the "contact" key is never added, so an empty dictionary is
      // written.
      if (core_contact_data != null)
      {
        //thêm vào
        data.Add("contact", core_contact_data);
      }
      oLayer.Dispose(); // dispose   
      #endregion

      oLayer.RenderWrite(data);
    }

    /// <summary>
    /// Danh sách liên hệ
    /// </summary>
    private void RenderListContact()
    {
      Dictionary<string, object> data = new Dictionary<string, object>();

      //lấy danh sách
      #region DataLayer/CoreModelDataContext
      BusinessLayer<CoreModelDataContext> oLayer = new BusinessLayer<CoreModelDataContext>(); // init db
      // The projection returns the same eleven fields as RenderContact, so list and detail
      // responses share one shape per item.
      IList<object> arrLst = oLayer.List<VQModel.core_contact>(null, null, null, null,
        a => new
        {
          contact_id = a.contact_id,
          email = a.email,
          fullname = a.fullname,
          phone = a.phone,
          address = a.address,
          contents = a.contents,
          datecontact = a.datecontact,
          reply = a.reply,
          comment = a.comment,
          datereply = a.datereply,
          active = a.active
        }
      );

      // "list" is always added, even when the list is empty, unlike "contact" in RenderContact.
      data.Add("list", arrLst); // thêm vào
      oLayer.Dispose(); // dispose 
      #endregion

      oLayer.RenderWrite(data);
    }

    #region Property

    /// <summary>
    /// Returning false keeps ASP.NET from reusing this instance for another request.
    /// </summary>
    public bool IsReusable
    {
      get { return false; }
    }
    #endregion

    #region Interface
    /// <summary>
    /// The route handler is its own HTTP handler, so the instance created for the route serves the
    /// request directly.
    /// </summary>
    public System.Web.IHttpHandler GetHttpHandler(RequestContext requestContext)
    {
      return this;
    }
    #endregion
  }
}
