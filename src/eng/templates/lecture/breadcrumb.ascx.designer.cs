namespace BRARALOR.eng.templates.lecture {
    
    
    public partial class breadcrumb {
    }
}
