namespace BRARALOR.eng.templates.lecture {
    
    
    public partial class lecture_list {
    }
}
