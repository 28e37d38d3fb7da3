-- advAboUsu: the workers (icodclitrabajador) assigned to each client.
CREATE TABLE [dbo].[clitrabajadores] (
    [id] int IDENTITY(1,1) NOT NULL,
    [icodcli] int NULL,
    [icodclitrabajador] int NULL,
    CONSTRAINT [PK_clitrabajadores] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
