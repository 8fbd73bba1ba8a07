// Namespaces the views import that hold no type the views use: declared here so that their
// using directives compile.

namespace alrorio.core.presentation { }
namespace draretra.data.containers { }
namespace draretra.gui.forms { }
namespace draretra.gui.forms.grids { }
namespace draretra.system.basic { }
namespace draretra.system.exceptions { }
namespace ecm_standard_blb.classes.information.configurations { }
namespace sol_winControls_wdl.classes.DataDisplay { }
namespace sol_winControls_wdl.controls.connections { }
namespace sol_winControls_wdl.panels { }
namespace sol_winControls_wdl.panels.grids { }
