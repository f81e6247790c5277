/*
 * Declares the WCF contract whose Start and SwitchOff operations the ProcessManager workflow's
 * receive activities bind to.
 */
using System.ServiceModel;

namespace DraraRix.WF.Services
{
    [ServiceContract]
  
    public interface IProcessManagerServices
    {

        [OperationContract]
        string Start(bool fileToBeArchived);
        [OperationContract]
        string SwitchOff();
        [OperationContract]
        bool IsSwitchedOn();
    }
}
