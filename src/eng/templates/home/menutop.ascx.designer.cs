namespace BRARALOR.eng.templates.home {
    
    
    public partial class menutop {
    }
}
