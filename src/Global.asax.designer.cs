namespace BRARALOR {
    
    
    public partial class Global {
    }
}
