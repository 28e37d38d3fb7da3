-- advAboUsu: which payment forecast line (lineprevcobros.id) collects each sold item (segclider.id); id is the identity.
CREATE TABLE [dbo].[LinePrevSegCliDer] (
    [id] int IDENTITY(1,1) NOT NULL,
    [idlineprevcobros] int NULL,
    [idsegclider] int NULL,
    CONSTRAINT [PK_LinePrevSegCliDer] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
