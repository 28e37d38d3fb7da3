-- advAboUsu: the general rates (tarifas) that clients, actions and concepts may have assigned (idTarifa).
CREATE TABLE [dbo].[tarifas] (
    [idTarifa] int IDENTITY(1,1) NOT NULL,
    [nombre] nvarchar(255) NULL,
    CONSTRAINT [PK_tarifas] PRIMARY KEY CLUSTERED ([idTarifa] ASC)
)
GO
